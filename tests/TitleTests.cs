/*
 * Checks the title scene's keys: r loads mode select after the button sound, e quits, and n, m and
 * c each delete their own group of saved preferences while leaving the others in place.
 */
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
    [Fact]
    public void StartKeyLoadsModeSelectAfterTheButtonSound()
    {
        Start("Title");
        Key("r");
        Wait(0.5f);
        // The load waits for the sound, so the title is still up at 0.5 s.
        Assert.Equal("Title", Host.SceneName);
        Wait(0.2f);
        Assert.Equal("ModeSelect", Host.SceneName);
        Assert.Contains("♪ button", Output);
    }

    [Fact]
    public void QuitKeyEndsTheGame()
    {
        Start("Title");
        Key("e");
        Wait(1f);
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void ClearKeysDeleteTheirSavedPreferences()
    {
        PlayerPrefs.SetInt("No2_Car", 1);
        PlayerPrefs.SetInt("CarPoint", 40);
        PlayerPrefs.SetInt("CourseNow", 3);
        PlayerPrefs.SetFloat("Fastest1", 50f);
        Start("Title");
        Key("n");
        Assert.False(PlayerPrefs.HasKey("No2_Car"));
        Assert.False(PlayerPrefs.HasKey("CarPoint"));
        // n spares CourseNow, which m clears; Fastest1 survives both until c.
        Assert.True(PlayerPrefs.HasKey("CourseNow"));
        Key("m");
        Assert.False(PlayerPrefs.HasKey("CourseNow"));
        Assert.True(PlayerPrefs.HasKey("Fastest1"));
        Key("c");
        Assert.False(PlayerPrefs.HasKey("Fastest1"));
    }
}
