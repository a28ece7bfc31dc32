/*
 * Checks what completing a level writes to PlayerPrefs and the SHA-1 string that names those keys.
 * Key joins the hashes of "level", the world and the level, with a colon before the level. Stars,
 * score and time are stored as plain text under that key plus the hash of their own name.
 */
using UnityEngine;
using Xunit;

public class SavedTests
{
    static string Key(string world, string level) =>
        SecureEncript.GetSHA1HashData("level") + SecureEncript.GetSHA1HashData(world) + ":" + SecureEncript.GetSHA1HashData(level);

    [Fact]
    public void LevelsSceneKeepsSavesAndLocksEightLevels()
    {
        // Loading Levels on a fresh install writes the plain keys level1:1 to level1:8 as 0 and
        // leaves the balance at 3850.
        Play.Fresh("load MainMenu", "frames 1", "load Levels", "frames 1");
        Assert.Equal(3850f, PlayerPrefs.GetFloat("PlayerPoints"));
        for (int level = 1; level <= 8; level++) Assert.Equal(0, PlayerPrefs.GetInt("level1:" + level, -1));
        Assert.False(PlayerPrefs.HasKey("level1:9"));
    }

    [Fact]
    public void CompletedLevelUnlocksNextAndKeepsStarsScoreAndTime()
    {
        // The arguments are world 1, level 3, 2 stars, score 500 and time 25.00. Level 4's key
        // gets the hash of "1" as its value.
        Play.Race("rftpu", 3, "send UnlockCompletedLevel UnlockCurrentCompletedLevel 1 3 2 500 25.00");
        Assert.Equal(SecureEncript.GetSHA1HashData("1"), PlayerPrefs.GetString(Key("1", "4")));
        Assert.Equal("2", PlayerPrefs.GetString(Key("1", "3") + SecureEncript.GetSHA1HashData("stars")));
        Assert.Equal("500", PlayerPrefs.GetString(Key("1", "3") + SecureEncript.GetSHA1HashData("score")));
        Assert.Equal("25.00", PlayerPrefs.GetString(Key("1", "3") + SecureEncript.GetSHA1HashData("time")));
    }

    [Fact]
    public void LastLevelUnlocksNothingFurther()
    {
        Play.Race("rftpu", 8, "send UnlockCompletedLevel UnlockCurrentCompletedLevel 1 8 3 900 40.00");
        Assert.False(PlayerPrefs.HasKey(Key("1", "9")));
        Assert.Equal("3", PlayerPrefs.GetString(Key("1", "8") + SecureEncript.GetSHA1HashData("stars")));
    }

    [Fact]
    public void HashJoinsSha1BytesAsDecimalsAndValidatesOnlyItsOwnInput()
    {
        // The digest writes each SHA-1 byte as its decimal value with no separators. Changing one
        // letter of the input makes validation fail.
        Assert.Equal("1691536254716129106186623711312080194108156208216157", SecureEncript.GetSHA1HashData("abc"));
        Assert.True(SecureEncript.ValidateSHA1HashData("abc", "1691536254716129106186623711312080194108156208216157"));
        Assert.False(SecureEncript.ValidateSHA1HashData("abd", "1691536254716129106186623711312080194108156208216157"));
    }
}
