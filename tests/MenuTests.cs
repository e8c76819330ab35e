/*
 * Drives the mode-select and select scenes through the shared GameTest helpers and checks which
 * scene the Host reports after each step. Each scene change is checked on both sides of a delay,
 * so the load is shown to follow the button sound rather than the click. The second test first
 * reads the current direction from the choice text, because it carries over between visits, and
 * then checks which car, road and wall objects are active in the race.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void ModeButtonsLoadSelectOrTheCareerStageAfterTheSoundAndEndQuits()
    {
        Start("ModeSelect");
        Click("TimeAttackMode");
        Assert.Contains("♪ buttonSound", Output);
        Wait(0.5f);
        // At 0.5 s the old scene is still up; the extra 0.2 s below crosses the sound delay.
        Assert.Equal("ModeSelect", Host.SceneName);
        Wait(0.2f);
        Assert.Equal("Select", Host.SceneName);

        // Issue 6 item 1: the Career button did nothing.
        Start("ModeSelect");
        Click("CareerMode");
        Wait(0.5f);
        Assert.Equal("ModeSelect", Host.SceneName);
        Wait(0.2f);
        Assert.Equal("Basement", Host.SceneName);

        Start("ModeSelect");
        Click("GameEnd");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void SelectTakesCourseDirectionAndOnlyAnUnlockedCarIntoTheRace()
    {
        // Only car 3 gets an unlock key; car 2 is left without one, which the later click relies
        // on.
        PlayerPrefs.SetInt("No3_Car", 1);
        Start("ModeSelect");
        Click("TimeAttackMode");
        Wait(0.7f);
        Click("CourseC");
        Click("Car1");
        Assert.StartsWith("COURSE C-", Shown("ChoiceText"));
        Assert.EndsWith("CAR 1", Shown("ChoiceText"));
        // The direction is kept from visit to visit: the button flips it.
        int before = Shown("ChoiceText")[9] - '0';
        Click("Direction");
        // Character 9 of "COURSE C-1 ..." is the direction digit, so flipping 1 gives 2 and 2
        // gives 1, hence 3 - before.
        int direction = Shown("ChoiceText")[9] - '0';
        Assert.Equal(3 - before, direction);

        // Car 2 is locked: refused without a sound. Car 3 is unlocked.
        int sounds = Regex.Matches(Output, "♪ buttonSound").Count;
        Click("Car2");
        Assert.EndsWith("CAR 1", Shown("ChoiceText"));
        // An unchanged count of sound markers shows the locked click played nothing.
        Assert.Equal(sounds, Regex.Matches(Output, "♪ buttonSound").Count);
        Click("Car3");
        Assert.EndsWith("CAR 3", Shown("ChoiceText"));

        Click("Race");
        Wait(0.5f);
        Assert.Equal("Select", Host.SceneName);
        Wait(0.2f);
        Assert.Equal("Main", Host.SceneName);
        Assert.True(Find("Car3").activeSelf);
        Assert.False(Find("Car1").activeSelf);
        Assert.True(Find("Roads3").activeSelf);
        Assert.False(Find("Roads").activeSelf);
        // The raised wall follows the direction chosen above: 2 raises Wall2, anything else Wall1.
        Assert.True(Find(direction == 2 ? "Wall2" : "Wall1").activeSelf);
        Assert.False(Find(direction == 2 ? "Wall1" : "Wall2").activeSelf);
    }
}
