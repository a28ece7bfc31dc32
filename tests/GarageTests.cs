using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests
{
    [Fact]
    public void FirstLaunchSavesDefaultsPlaysMusicAndOpensSettingsWithTutorial()
    {
        Play.Fresh("load MainMenu", "frames 100");
        Assert.Equal(3850f, PlayerPrefs.GetFloat("PlayerPoints"));
        Assert.Equal(57f, PlayerPrefs.GetFloat("b1speed"));
        Assert.Equal(0, PlayerPrefs.GetInt("bike2lock"));
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerBike"));
        Assert.True(Play.Get<AudioSource>("Camera").isPlaying);
        Assert.True(Game.Object("b1").activeSelf);
        Assert.Equal("3850", Play.Get<Text>("points").text);
        Assert.True(Game.Object("Tutorial").activeSelf);
        Assert.Equal(new Vector3(10, 2, -10), Game.Object("Camera").transform.position);
    }
}
