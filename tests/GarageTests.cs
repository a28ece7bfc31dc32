/*
 * Checks the garage menu scene with scripted steps given as strings, such as loading a scene,
 * running frames, clicking objects and sending messages to the camera. After the steps, each test
 * asserts on saved PlayerPrefs, which objects are active, UI text and fill amounts, and fields of
 * Play.Camera. The tests cover first and later launches, the tutorial path, world selection, stat
 * bars, upgrades, paint and the bike change view. Several of them rely on the save written by a
 * fresh launch, which holds 3850 points and a speed of 57.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests
{
    [Fact]
    public void FirstLaunchSavesDefaultsPlaysMusicAndOpensSettingsWithTutorial()
    {
        // A first launch is expected to write the default save: 3850 points, bike 1 chosen at
        // speed 57, and bike 2 locked (0).
        Play.Fresh("load MainMenu", "frames 100");
        Assert.Equal(3850f, PlayerPrefs.GetFloat("PlayerPoints"));
        Assert.Equal(57f, PlayerPrefs.GetFloat("b1speed"));
        Assert.Equal(0, PlayerPrefs.GetInt("bike2lock"));
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerBike"));
        Assert.True(Play.Get<AudioSource>("Camera").isPlaying);
        Assert.True(Play.Active("b1"));
        Assert.Equal("3850", Play.Get<Text>("points").text);
        Assert.True(Play.Active("Tutorial"));
        Assert.True(Play.Active("BikeArrow"));
        Assert.False(Play.Get<BoxCollider>("playlogo").enabled);
        // Vector3 equality is approximate, so this fails only if the camera has moved 1e-5 or more
        // from (10, 2, -10).
        Assert.Equal(new Vector3(10, 2, -10), Game.Object("Camera").transform.position);
    }

    [Fact]
    public void LaterLaunchKeepsSavesAndBackOpensAtBikeView()
    {
        Play.Fresh("load MainMenu", "frames 100");
        // The save changes between two loads, so the second load must keep 7000 points, bike 3 and
        // music off rather than write the defaults again.
        PlayerPrefs.SetFloat("PlayerPoints", 7000);
        PlayerPrefs.SetInt("PlayerBike", 3);
        PlayerPrefs.SetInt("GameMusic", 0);
        // A value of 1 asks the second load to open at the bike view, and the last assertion
        // expects the load to reset it to 0.
        ApplicationModel.back = 1;
        Play.Run("load MainMenu", "frames 60");
        Assert.Equal("7000", Play.Get<Text>("points").text);
        Assert.True(Play.Active("b3"));
        Assert.False(Play.Active("b1"));
        Assert.False(Play.Get<AudioSource>("Camera").isPlaying);
        Assert.False(Play.Active("Tutorial"));
        Assert.True(Play.Active("Bikeupdate"));
        Assert.True(Play.Camera.AtbikePosition);
        Assert.Equal(0.25f, Play.Camera.percentage);
        // Checks only that the camera has left (0, 2, -10), not where it ended up.
        Assert.NotEqual(new Vector3(0, 2, -10), Game.Object("Camera").transform.position);
        Assert.Equal(0, ApplicationModel.back);
    }

    [Fact]
    public void TutorialLeadsFromBikeViewToPlayAndMapAndBackOut()
    {
        Play.Garage("click helplogo", "click bikelogo", "frames 40");
        Assert.True(Play.Camera.AtbikePosition);
        Assert.Equal(0.25f, Play.Camera.percentage);
        Assert.True(Play.Active("back") && Play.Active("Bikeupdate"));
        // Leaving the bike view is expected to finish the first tutorial step (InitTutorial 1),
        // show the play arrow, disable the bike logo and bring percentage back to 0.
        Play.Run("send Camera zoomoutbike", "frames 40");
        Assert.False(Play.Camera.AtbikePosition);
        Assert.Equal(1, PlayerPrefs.GetInt("InitTutorial"));
        Assert.True(Play.Active("PlayArrow"));
        Assert.False(Play.Get<BoxCollider>("bikelogo").enabled);
        Assert.False(Game.Object("Click here msg").activeSelf);
        Assert.Equal(0f, Play.Camera.percentage);
        // After 100 frames of play, InitPlay is 1, the arrow replaces the play arrow, both logos
        // are clickable again, and percentage1 stops at 0.5 with no level select shown.
        Play.Run("click playlogo", "frames 100");
        Assert.Equal(1, PlayerPrefs.GetInt("InitPlay"));
        Assert.True(Play.Active("Arrow"));
        Assert.False(Play.Active("PlayArrow"));
        Assert.True(Play.Get<BoxCollider>("bikelogo").enabled && Play.Get<BoxCollider>("helplogo").enabled);
        Assert.Equal(0.5f, Play.Camera.percentage1);
        Assert.False(Play.Active("LevelSelect"));
        // The same zoomoutbike message also backs out of this view, taking percentage1 from 0.5
        // back to 0.
        Play.Run("send Camera zoomoutbike", "frames 100");
        Assert.Equal(0f, Play.Camera.percentage1);
    }

    [Fact]
    public void WorldClickStoresSceneNameAndSlidesToLevelView()
    {
        // Clicking world4 is expected to store the scene name level6 and move percentage1 on to 1,
        // swapping world select for level select; zooming out then returns it to 0.5.
        Play.Map("click world4", "frames 100");
        Assert.Equal("level6", ApplicationModel.Seen);
        Assert.Equal(1f, Play.Camera.percentage1);
        Assert.False(Play.Active("WorldSelect"));
        Assert.True(Play.Active("LevelSelect"));
        Play.Run("send Camera zoomoutbike", "frames 100");
        Assert.Equal(0.5f, Play.Camera.percentage1);
        Assert.False(Play.Active("LevelSelect"));
    }

    [Fact]
    public void BarsFillAtHalfASecondToChosenBikeStats()
    {
        // At 45 frames the speed bar is still rising: it is above 0.1 but has not reached its
        // target.
        Play.Garage("click bikelogo", "frames 45");
        Image speed = Play.Get<Image>("pro");
        Assert.InRange(speed.fillAmount, 0.1f, 0.56f);
        // After 60 more frames the three bars settle at 0.57, 0.12 and 0.20; 0.57 is the default
        // speed of 57 over 100.
        Play.Run("frames 60");
        Assert.Equal(0.57f, speed.fillAmount, 4);
        Assert.Equal(0.12f, Play.Get<Image>("pro1").fillAmount, 4);
        Assert.Equal(0.20f, Play.Get<Image>("pro2").fillAmount, 4);
        Assert.False(Play.Camera.DrawPrograssBarStart);
    }

    [Fact]
    public void EngineUpgradeSpendsTenPointsAndRaisesSpeed()
    {
        Play.BikeView("send Camera engine");
        // Choosing engine is expected to tint i1 cyan and preview the speed bar at 0.62.
        Assert.Equal(Color.cyan, Play.Get<RawImage>("i1").color);
        Assert.Equal(0.62f, Play.Get<Image>("upro").fillAmount, 4);
        // Together, the two sends are expected to spend only 10 points (3850 to 3840) and raise
        // speed from 57 to 62, the value the preview showed.
        Play.Run("send Camera upgradebike", "send Camera upgradebike");
        Assert.Equal(3840f, PlayerPrefs.GetFloat("PlayerPoints"));
        Assert.Equal(62f, PlayerPrefs.GetFloat("b1speed"));
        Assert.Equal("3840", Play.Get<Text>("points").text);
    }

    [Fact]
    public void UpgradesNeedMoreThanTheirCostAndBodySpendsNothing()
    {
        // A body upgrade is expected to leave the default 3850 points untouched.
        Play.BikeView("send Camera body", "send Camera upgradebike");
        Assert.Equal(3850f, PlayerPrefs.GetFloat("PlayerPoints"));
        PlayerPrefs.SetFloat("PlayerPoints", 10);
        // With 10 points the suspension upgrade is refused, and nothing is spent.
        Play.Run("send Camera sus", "send Camera upgradebike");
        Assert.Equal(10f, PlayerPrefs.GetFloat("PlayerPoints"));
        PlayerPrefs.SetFloat("PlayerPoints", 13);
        // With 13 points the tire upgrade goes through and leaves 1, so it costs 12; jump, ground
        // factor and speed are then expected at 129, 15 and 60.
        Play.Run("send Camera tire", "send Camera upgradebike");
        Assert.Equal(1f, PlayerPrefs.GetFloat("PlayerPoints"));
        Assert.Equal(129f, PlayerPrefs.GetFloat("b1jump"));
        Assert.Equal(15f, PlayerPrefs.GetFloat("b1groundFact"));
        Assert.Equal(60f, PlayerPrefs.GetFloat("b1speed"));
    }

    [Fact]
    public void ChangePaintPutsBike5MaterialOnItsBody()
    {
        Play.Fresh("load MainMenu", "frames 1");
        PlayerPrefs.SetInt("PlayerBike", 5);
        // Bike 5 is chosen before the reload, so ChangePaint acts on bike 5's body.
        Play.Run("load MainMenu", "frames 1", "send Camera ChangePaint");
        Assert.Equal("bike5mat", Play.Get<Renderer>("bodyb5").material.name);
    }

    [Fact]
    public void ChangeBikeViewSlidesToLiftAndPopsTheName()
    {
        // At 60 frames the lift is still moving, so neither panel is active yet.
        Play.BikeView("send Camera zoombikechange", "frames 60");
        Assert.False(Play.Active("Bikechange"));
        Assert.False(Play.Active("Bikeupdate"));
        // By 91 frames the camera has reached (-12, 1.5, 0) and the bike name starts at scale 0;
        // it reaches 1 after 40 more frames.
        Play.Run("frames 31");
        Assert.True(Play.Active("Bikechange"));
        Assert.True(Play.Camera.AtbikeChangePosition);
        Assert.Equal(new Vector3(-12, 1.5f, 0), Game.Object("Camera").transform.position);
        Assert.Equal(0f, Game.Object("Bike2Nameobject").transform.localScale.x);
        Play.Run("frames 40");
        Assert.Equal(1f, Game.Object("Bike2Nameobject").transform.localScale.x, 4);
    }
}
