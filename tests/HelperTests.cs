/*
 * Checks the helper scripts: mouse look angles and the pitch clamp, the camera's gizmo lines, the
 * QuaTools rotation helpers and axis picking, and the one-time Warning log. Printed output is
 * captured by swapping Console.Out. A finally block restores it, so a failing step cannot leave
 * the console redirected.
 */
using System;
using System.IO;
using RootMotion;
using UnityEngine;
using Xunit;

public class HelperTests
{
    [Fact]
    public void MouseLookTurnsWithMouseAndClampsPitch()
    {
        Play.Race("level6", 1);
        Transform head = Game.Object("Looker").transform;
        Assert.True(Play.Get<Rigidbody>("Looker").freezeRotation);
        // With yaw only, the head turns to 30 degrees about y.
        Play.Run("set Looker.axes MouseX", "mouse 2 1");
        Assert.Equal(new Vector3(0, 30, 0), head.localEulerAngles);
        Play.Run("set Looker.axes MouseXAndY", "mouse 1 1");
        // 345 is a pitch of -15 wrapped into 0 to 360, while yaw moves on to 45.
        Assert.Equal(new Vector3(345, 45, 0), head.localEulerAngles);
        Play.Run("mouse 0 10");
        // Pitch stops at 300, which is -60, instead of following the mouse any further.
        Assert.Equal(300f, head.localEulerAngles.x, 3);
        Play.Run("set Looker.axes MouseY", "mouse 3 -2");
        // With MouseY only, pitch rises to 330 and yaw stays at 45.
        Assert.Equal(new Vector3(330, 45, 0), head.localEulerAngles);
    }

    [Fact]
    public void GizmosDrawThreePathsAndLookLines()
    {
        Play.Garage();
        StringWriter drawn = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(drawn);
        try { Play.Run("send Camera OnDrawGizmos"); }
        finally { Console.SetOut(console); }
        string[] lines = drawn.ToString().Split('\n');
        // DrawPath draws (points - 1) * 4 lines, so counts of 16, 8 and 4 come from paths of 5, 3
        // and 2 points; the two prefixes are Color.magenta and Color.cyan as ToString prints them.
        Assert.Equal(16 + 16 + 8 + 8 + 4 + 4, Array.FindAll(lines, l => l.Contains("RGBA(1.000, 0.000, 1.000") || l.Contains("RGBA(0.000, 1.000, 1.000")).Length);
        // Three black look lines are expected to start at the camera's (0, 2, -10).
        Assert.Equal(3, Array.FindAll(lines, l => l.StartsWith("Gizmos line (0.0, 2.0, -10.0) -> ") && l.Contains("RGBA(0.000, 0.000, 0.000")).Length);
    }

    [Fact]
    public void FromToAroundAxisSignsTheAngleByTheRequestedAxis()
    {
        Quaternion turn = QuaTools.FromToAroundAxis(Vector3.forward, Vector3.right, Vector3.up);
        // Reversing the axis must not flip the result: both calls give a 90 degree yaw.
        Assert.Equal(90f, turn.eulerAngles.y, 3);
        Quaternion back = QuaTools.FromToAroundAxis(Vector3.forward, Vector3.right, -Vector3.up);
        Assert.Equal(90f, back.eulerAngles.y, 3);
        Quaternion space = Quaternion.Euler(0, 90, 0), rotation = Quaternion.Euler(0, 120, 0);
        // 330 is -30 wrapped, the opposite sign of the 30 that FromToRotation gives for the same
        // pair.
        Assert.Equal(330f, QuaTools.RotationToLocalSpace(space, rotation).eulerAngles.y, 3);
        Assert.Equal(30f, QuaTools.FromToRotation(space, rotation).eulerAngles.y, 3);
        Assert.Equal(Quaternion.identity, QuaTools.FromToRotation(space, space));
    }

    /// <summary>
    /// The second row ties x and y, and the third row ties all three components; in both, the
    /// expected axis is x with the sign of its component.
    /// </summary>
    [Theory]
    [InlineData(0.2f, -0.9f, 0.1f, 0, -1, 0)]
    [InlineData(-0.5f, 0.5f, 0.1f, -1, 0, 0)]
    [InlineData(0.3f, 0.3f, -0.3f, 1, 0, 0)]
    [InlineData(0.1f, 0.4f, -0.6f, 0, 0, -1)]
    public void GetAxisPicksNearestAxisAndKeepsTheEarlierOnTies(float x, float y, float z, float ax, float ay, float az)
    {
        Assert.Equal(new Vector3(ax, ay, az), QuaTools.GetAxis(new Vector3(x, y, z)));
    }

    [Fact]
    public void WarningLogsOnceAndNotInEditMode()
    {
        // Reset first, so that a log from an earlier test cannot silence this one.
        Warning.logged = false;
        StringWriter logged = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(logged);
        try
        {
            // The message without the trailing true is expected to be neither printed nor to set
            // logged; the second message is printed, and the third is not, because one has already
            // been logged.
            Play.Run("send RootMotion.Warning Log first Camera");
            Assert.False(Warning.logged);
            Play.Run("send RootMotion.Warning Log second Camera true", "send RootMotion.Warning Log third Camera true");
        }
        finally { Console.SetOut(console); }
        Assert.Contains("second", logged.ToString());
        Assert.DoesNotContain("first", logged.ToString());
        Assert.DoesNotContain("third", logged.ToString());
    }
}
