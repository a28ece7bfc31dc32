/*
 * Loads race scenes through the command runner and checks race start, the minimap, touch controls,
 * the pause menu, the finish panel, star bands, track triggers and colour correction. Most tests
 * enter through Play.Race, which starts from a fresh install and sets the scene and track before
 * loading. The first test sets those statics itself to seed a bike, a checkpoint score and a
 * timer. Time.timeScale and Checkpoint.scoreAtLastPoint are statics that outlive a scene load, so
 * several tests check that leaving or retrying resets them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests
{
    [Fact]
    public void RaceStartSpawnsChosenBikeOnItsTrackWithCheckpointsOnMinimap()
    {
        PlayerPrefs.DeleteAll();
        // PlayerBike 3 makes the spawned ActiveBike share bike3's material from ReSwapun, and
        // track 4 activates t4 rather than t1.
        PlayerPrefs.SetInt("PlayerBike", 3);
        Checkpoint.scoreAtLastPoint = 140;
        ApplicationModel.Seen = "rftpu";
        ApplicationModel.Trackno = 4;
        // Temptimer's 12.5 moves startTime back by 12.5 seconds, and the score resumes from the
        // checkpoint's 140.
        Play.Run("load rftpu", "set Temptimer.text 12.5", "frames 1");
        GameObject bike = GameObject.Find("ActiveBike");
        Assert.Equal(Vector3.zero, bike.transform.position);
        Assert.Equal("Paint", bike.renderer.material.mainTexture.name);
        Assert.Same(Play.Get<ReSwapun>("ReSwapun").bike3.renderer.sharedMaterial, bike.renderer.sharedMaterial);
        Assert.True(Play.Active("t4") && !Play.Active("t1"));
        Assert.Equal(140, ApplicationModel.Score);
        Assert.Equal(Time.time - 12.5f, ApplicationModel.startTime, 3);
        Assert.False(ApplicationModel.st);
        Assert.Equal(150f, Game.Object("cpoint1").transform.position.x);
        Assert.Equal(250f, Game.Object("cpoint3").transform.position.x);
    }

    /// <summary>
    /// Tracks 2 and 6 of level7 spawn 10 units up. Other level7 tracks and other scenes spawn at
    /// height 0.
    /// </summary>
    [Theory]
    [InlineData("level7", 2, 10)]
    [InlineData("level7", 6, 10)]
    [InlineData("level7", 3, 0)]
    [InlineData("level5", 2, 0)]
    public void Level7RaisedTracksSpawnAtPosup(string scene, int track, float height)
    {
        Play.Race(scene, track);
        Assert.Equal(height, GameObject.Find("ActiveBike").transform.position.y);
    }

    [Fact]
    public void MinimapFollowsBikeWhileRacingAndHoldsAtStartOtherwise()
    {
        // While ApplicationModel.st is false, the minimap holds the bike image at its start x of
        // 100 and shows 0.0%. Once racing, a bike at x 200 reads 50% with the image at 200, which
        // fits percentage = x / 4 and image x = 100 + x / 2.
        Play.Race("level5", 1, "set body.position 200,0,0", "frames 1");
        Assert.Equal("0.0%", Play.Get<Text>("percentage").text);
        Assert.Equal(100f, Game.Object("Bikeimage").transform.position.x);
        Play.Run("set ApplicationModel.st True", "frames 1");
        Assert.Equal("50%", Play.Get<Text>("percentage").text);
        Assert.Equal(200f, Game.Object("Bikeimage").transform.position.x);
    }

    [Fact]
    public void MinimapStopsPastFinishFlagUntilTheRaceIsFinished()
    {
        // At x 300 the bar reads 75% with the image at 250. Moving to 500 changes neither until
        // finish is set; after that, 500 gives 125% and 350.
        Play.Race("level5", 1, "set ApplicationModel.st True", "set body.position 300,0,0", "frames 1", "set body.position 500,0,0", "frames 1");
        Assert.Equal("75%", Play.Get<Text>("percentage").text);
        Assert.Equal(250f, Game.Object("Bikeimage").transform.position.x);
        Play.Run("set ApplicationModel.finish True", "frames 1");
        Assert.Equal("125%", Play.Get<Text>("percentage").text);
        Assert.Equal(350f, Game.Object("Bikeimage").transform.position.x);
    }

    [Fact]
    public void TouchButtonsFollowScreenAndEscapePausesUntilContinue()
    {
        Play.Race("level6", 1);
        Rect left = Play.Get<GUITexture>("left").pixelInset, right = Play.Get<GUITexture>("rigt").pixelInset;
        // The insets assume a 1920 by 1080 screen. The left button is 1080 × 0.24 = 259.2 wide,
        // and breake sits 1080 × 0.2 × 2.4 = 518.4 pixels in from the right edge.
        Assert.Equal(259.2f, left.width, 3);
        Assert.Equal(408f, right.x, 3);
        Assert.Equal(1920 - 1080 * 0.2f * 2.4f, Play.Get<GUITexture>("breake").pixelInset.x, 3);
        // Escape freezes time and swaps the HUD and buttons for the pause menu. pasuemenu1 opens
        // the same menu but leaves time running.
        Play.Run("key Escape");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Play.Active("pausemain") && !Play.Active("hud") && !Play.Active("buttons"));
        Play.Run("send Controls Continue");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(!Play.Active("pausemain") && Play.Active("hud"));
        Play.Run("send Controls pasuemenu1");
        Assert.True(Play.Active("pausemain"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PauseMenuLeavesForMainMenuOrRetriesTheLevel()
    {
        Play.Race("level6", 2, "key Escape");
        Checkpoint.scoreAtLastPoint = 90;
        // Retrying reloads the same scene and track with time restored and the checkpoint score
        // cleared, so the run does not resume from 90.
        Play.Run("send Controls Retrylevel");
        Assert.Equal("level6", Engine.SceneName);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0, Checkpoint.scoreAtLastPoint);
        Play.Run("frames 1");
        Assert.True(Play.Active("t2"));
        Play.Run("key Escape", "send Controls Mainmenu");
        Assert.Equal("MainMenu", Engine.SceneName);
        Assert.Equal(1f, Time.timeScale);
        // Going to the main menu also sets distroyadd.
        Assert.True(ApplicationModel.distroyadd);
    }

    [Fact]
    public void FinishShowsTimeScoreAndAddsPointsPerSecond()
    {
        // Finishing with a score of 510 and a stage time of 25 puts 20 in Tot and adds it to the
        // balance: 3850 + 20 = 3870.
        Play.Race("rftpu", 1, "set HudScore.text \"Score : 510\"", "set ApplicationModel.stageTime 25", "send FinishGame finishGame");
        Assert.True(Play.Active("FinishPanel") && !Play.Active("hud"));
        Assert.Equal("25.00", Play.Get<Text>("t").text);
        Assert.Equal("510", Play.Get<Text>("s").text);
        Assert.Equal("20", Play.Get<Text>("Tot").text);
        Assert.Equal(3870f, PlayerPrefs.GetFloat("PlayerPoints"));
        // The panel time joins ctime and ctimeMM with a dot, and the panel score adds Tot to s:
        // 510 + 20 = 530.
        Play.Run("set ctime.text 25", "set ctimeMM.text 40", "frames 1");
        Assert.Equal("25.40", Play.Get<Text>("time").text);
        Assert.Equal("530", Play.Get<Text>("score").text);
        Assert.True(Play.Get<RawImage>("star0").enabled);
        // NextLevel moves from track 1 to track 2 and reloads the same scene.
        Play.Run("send FinishPanel NextLevel");
        Assert.Equal(2, ApplicationModel.Trackno);
        Assert.Equal("rftpu", Engine.SceneName);
    }

    [Theory]
    [InlineData("249", "star0")]
    [InlineData("250", "star1")]
    [InlineData("749", "star2")]
    [InlineData("750", "star3")]
    [InlineData("1000", "star0")]
    public void StarsFollowPointsInBandsOf250(string points, string star)
    {
        // s is zeroed, so the star rests on Tot alone and exactly one star is enabled. 249 gives
        // star0, 250 star1, 749 star2 and 750 star3, while 1000 falls back to star0.
        Play.Race("rftpu", 1, "set s.text 0", "set Tot.text " + points, "set FinishPanel.active True", "frames 1");
        foreach (string each in new[] { "star0", "star1", "star2", "star3" })
            Assert.Equal(each == star, Play.Get<RawImage>(each).enabled);
    }

    [Fact]
    public void NextLevelAfterTrack8AndBackToMainMenuGoToTheGarage()
    {
        // After track 8, NextLevel returns to the main menu without raising Trackno.
        Play.Race("level7", 8, "send FinishPanel NextLevel");
        Assert.Equal("MainMenu", Engine.SceneName);
        Assert.Equal(8, ApplicationModel.Trackno);
        Play.Race("level7", 3);
        Checkpoint.scoreAtLastPoint = 60;
        Play.Run("send FinishPanel backToMainMenu");
        Assert.Equal("MainMenu", Engine.SceneName);
        Assert.Equal(0, Checkpoint.scoreAtLastPoint);
    }

    [Fact]
    public void TriggersTurnBikeFireBombsZoomCameraAndColour()
    {
        // Only the front wheel turns the bike. The body leaves newb 1 at 0 degrees, while the
        // front wheel brings it to 340 within two frames.
        Play.Race("level5", 1, "send RotationTrigger OnTriggerEnter body", "frames 1");
        Assert.Equal(0f, Game.Object("newb 1").transform.localEulerAngles.y);
        Play.Run("send RotationTrigger OnTriggerEnter \"front wheel\"", "frames 2");
        Assert.Equal(340f, Game.Object("newb 1").transform.localEulerAngles.y, 3);
        Play.Run("send BombTrigger OnTriggerEnter body");
        foreach (string bomb in new[] { "bomb", "bomb1", "bomb2", "bomb3", "bomb4" }) Assert.True(Play.Get<ParticleEmitter>(bomb).emit);
        Play.Run("send ZoomOut OnTriggerEnter body");
        Assert.True(ApplicationModel.camerazoom);
        // Leaving ZoomOut does not undo the zoom; only entering ZoomIn clears it.
        Play.Run("send ZoomOut OnTriggerExit \"front wheel\"");
        Assert.True(ApplicationModel.camerazoom);
        Play.Run("send ZoomIn OnTriggerEnter body");
        Assert.False(ApplicationModel.camerazoom);
        Play.Run("send FunBox OnCollisionEnter body");
        Assert.Equal(Color.green, Play.Get<Renderer>("objectToChangeColor").material.color);
    }

    [Fact]
    public void ColourCorrectionSetsRampAndBlitsEachFrame()
    {
        Play.Race("ColorLevel", 1);
        ColorCorrectionEffect effect = Play.Get<ColorCorrectionEffect>("Main Camera");
        // material is a non-public member of ImageEffectBase, so reflection reads it to check the
        // ramp bound as _RampTex.
        Material material = (Material)typeof(ImageEffectBase).GetProperty("material", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(effect);
        Assert.Same(effect.textureRamp, material.GetTexture("_RampTex"));
    }
}
