using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Career mode, entered as a player does: Title, the Career button, the parts stage, then the stage
/// pick (CareerMode) and the race. GameManager.stage and CareerMode's pick are read, never assumed.
/// </summary>
public class CareerTests : GameTest
{
    // Seeds for UnityEngine.Random, set before the race loads: the race draws its condition from them.
    internal const int FinishFirst = 1, FinishTop2 = 5, FinishTop3 = 2, FinishTop4 = 3, WinRival = 0;

    /// <summary>From Title or ModeSelect to CareerMode: Career button, begin, countdown, status button.</summary>
    internal static void EnterCareer()
    {
        if (Host.SceneName == "Title")
        {
            Key("r");
            Wait(0.7f);
        }
        Click("CareerMode");
        Wait(0.7f);
        Assert.Equal("Basement", Host.SceneName);
        Click("BeginButton");
        Wait(90.5f);
        Click("StatusButton");
        Wait(2.1f);
        Assert.Equal("CareerMode", Host.SceneName);
    }

    /// <summary>The tag of the car CareerMode picked.</summary>
    internal static string Car()
    {
        return "Player" + (CareerMode.getC() + 1);
    }

    /// <summary>From CareerMode: "r", drive off until the race runs (speed 50), leave the lap line.</summary>
    internal static void Race(int seed)
    {
        Random.InitState(seed);
        Key("r");
        Wait(0.7f);
        Assert.Equal("Main", Host.SceneName);
        Host.SetAxis("Vertical", 1f);
        Wait(1.5f);
        Leave(Car(), "Lap");
    }

    /// <summary>Through the checkpoint of the race's direction, then over the goal.</summary>
    internal static void Finish()
    {
        Touch(Car(), CareerMode.getB() == 0 ? "Check1" : "Check2");
        Touch(Car(), "Goal");
    }

    /// <summary>A rival leaves the lap line and crosses the goal.</summary>
    static void RivalFinishes(GameObject rival)
    {
        Host.TriggerExit(rival, Find("Lap"));
        Host.TriggerEnter(rival, Find("Goal"));
        Host.Frame();
    }

    /// <summary>From CareerMode, wins or loses races until GameManager.stage is the one wanted.</summary>
    internal static void ReachStage(int wanted)
    {
        if (GameManager.stage > wanted)
        {
            // A game over resets the stage; the game then goes to ModeSelect (ending) or Title (trial limit).
            Race(FinishFirst);
            Key("f");
            Wait(30f);
            EnterCareer();
        }
        while (GameManager.stage < wanted)
        {
            Race(FinishFirst);
            Finish();
            Wait(5f);
        }
        Assert.Equal(wanted, GameManager.stage);
    }

    /// <summary>
    /// The rule in CareerMode.Awake's comment: tens digit / 2 = car, tens digit odd = reverse,
    /// units digit = course. Exactly that course, situation and car are shown.
    /// </summary>
    static void AssertShows(int code)
    {
        int course = code % 10, situation = code / 10 % 2, car = code / 20;
        for (int i = 0; i < 7; i++)
        {
            Assert.Equal(i == course, Shown("CurrentCourse" + (i + 1)) != null);
            Assert.Equal(i == course, Find("Course" + (i + 1)).activeSelf);
        }
        for (int i = 0; i < 2; i++)
        {
            Assert.Equal(i == situation, Shown("CourseSituation" + (i + 1)) != null);
        }
        for (int i = 0; i < 5; i++)
        {
            Assert.Equal(i == car, Shown("Car" + (i + 1)) != null);
        }
    }

    [Fact]
    public void CareerStagePickShowsTheCodedCourseAndCarAndRacesThem()
    {
        Start("Title");
        EnterCareer();
        if (GameManager.stage >= 5)
        {
            ReachStage(0);
        }
        int stage = GameManager.stage;
        Assert.Equal("RACE NO." + (stage + 1), Shown("RaceNo"));
        int code = PlayerPrefs.GetInt("Stage" + (stage + 1));
        AssertShows(code);

        // "r": after the button sound, the race holds the coded car, course and direction.
        int course = code % 10, direction = code / 10 % 2;
        Key("r");
        Wait(0.5f);
        Assert.Equal("CareerMode", Host.SceneName);
        Wait(0.2f);
        Assert.Equal("Main", Host.SceneName);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Player" + (code / 20 + 1)));
        Assert.NotNull(GameObject.Find(course == 0 ? "Roads" : "Roads" + (course + 1)));
        Assert.Equal(direction == 0, Find("Wall1").activeSelf);
        Assert.Equal(direction == 1, Find("Wall2").activeSelf);
        Assert.Equal(5, GameObject.FindGameObjectsWithTag("AICar").Length);
    }

    [Fact]
    public void CareerCodesAllDecodeByTheRuleAndQuitForgetsThem()
    {
        if (GameManager.stage >= 5)
        {
            Start("Title");
            EnterCareer();
            ReachStage(0);
        }
        int stage = GameManager.stage;
        // Each load shuffles the 70 codes anew; load until every one has been the stage's code.
        HashSet<int> seen = new HashSet<int>();
        for (int i = 0; i < 5000 && seen.Count < 70; i++)
        {
            Start("CareerMode");
            int code = PlayerPrefs.GetInt("Stage" + (stage + 1));
            AssertShows(code);
            Assert.True(code % 10 <= 6 && code < 100, "code " + code);
            seen.Add(code);
        }
        Assert.Equal(70, seen.Count);

        Host.Frame();
        Key("e");
        for (int i = 1; i <= 5; i++)
        {
            Assert.False(PlayerPrefs.HasKey("Stage" + i));
        }
        Assert.Contains("♪ buttonSound2", Output);
        Wait(0.5f);
        Assert.False(Host.QuitRequested);
        Wait(0.2f);
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void CareerRaceWonWithinTheConditionShowsThePlaceAndCountsTheStage()
    {
        Start("Title");
        EnterCareer();
        int stage = GameManager.stage;
        Race(FinishTop3);
        Assert.Equal("FINISH TOP 3", Shown("Condition3"));
        GameObject[] rivals = GameObject.FindGameObjectsWithTag("AICar");

        // Two rivals finish first and leave the race; two finishes are still within the top 3.
        RivalFinishes(rivals[0]);
        RivalFinishes(rivals[1]);
        Assert.True(rivals[0] == null && rivals[1] == null);
        Assert.NotNull(GameObject.FindGameObjectWithTag(Car()));
        Assert.Null(Shown("BadEnd1"));
        Wait(3.5f);
        Assert.Null(Shown("Condition3"));

        Finish();
        Assert.Equal("3RD", Shown("PositionText3"));
        Assert.Null(Shown("PositionText1"));
        Assert.Equal(stage + 1, GameManager.stage);
        Host.Frame();
        Assert.Empty(GameObject.FindGameObjectsWithTag("AICar"));
        Wait(5f);
        Assert.Equal("CareerMode", Host.SceneName);
        Assert.Equal("RACE NO." + (stage + 2), Shown("RaceNo"));
    }

    [Fact]
    public void CareerGameOverShowsTheEndingOfTheWinsSoFar()
    {
        Start("Title");
        EnterCareer();
        ReachStage(0);

        // No win yet, rival to beat: other rivals' finishes don't count; the rival's ends the race.
        Race(WinRival);
        string rival = Shown("Condition5").Substring("WIN ".Length);
        foreach (GameObject other in GameObject.FindGameObjectsWithTag("AICar"))
        {
            if (other.name != rival)
            {
                RivalFinishes(other);
            }
        }
        Assert.Null(Shown("BadEnd1"));
        RivalFinishes(Find(rival));
        Assert.Equal("BAD END 1/3", Shown("BadEnd1"));
        Assert.True(Find("BadEndBGM").activeSelf);
        Assert.Null(GameObject.FindGameObjectWithTag(Car()));
        Assert.Equal(0, GameManager.stage);
        Wait(10.1f);
        Assert.Equal("BAD END 2/3", Shown("BadEnd2"));
        Wait(14.5f);
        Assert.Equal("ModeSelect", Host.SceneName);

        // One win, then as many rivals finish first as the condition allows: the first normal ending.
        EnterCareer();
        ReachStage(1);
        Race(FinishTop2);
        GameObject[] rivals = GameObject.FindGameObjectsWithTag("AICar");
        RivalFinishes(rivals[0]);
        Assert.Null(Shown("NormalEndA1"));
        RivalFinishes(rivals[1]);
        Assert.Equal("NORMAL END A 1/3", Shown("NormalEndA1"));
        Assert.True(Find("NormalEndBGM").activeSelf);
        Assert.Equal(0, GameManager.stage);
        Wait(30f);
        Assert.Equal("ModeSelect", Host.SceneName);

        // Two wins, then the player gives up ("f"): the second normal ending.
        EnterCareer();
        ReachStage(2);
        Race(FinishFirst);
        Key("f");
        Host.Frame();
        Assert.Equal("NORMAL END B 1/3", Shown("NormalEndB1"));
        Assert.True(Find("NormalEndBGM2").activeSelf);
        Assert.Null(Shown("BadEnd1"));
        Assert.Equal(0, GameManager.stage);
    }

    [Fact]
    public void CareerThirdWinStartsTheGoodEnding()
    {
        Start("Title");
        EnterCareer();
        ReachStage(2);
        // Course 7 (index 6) is one of those whose goal once needed a fourth win.
        for (int i = 0; i < 500 && CareerMode.getA() != 6; i++)
        {
            Start("CareerMode");
        }
        Assert.Equal(6, CareerMode.getA());
        Race(WinRival);
        Finish();
        Assert.Equal("WIN", Shown("PositionText5"));
        Assert.Equal(3, GameManager.stage);
        Wait(1.5f);
        Assert.Null(Shown("GoodEnd1"));
        Wait(0.2f);
        Assert.Equal("GOOD END 1/3", Shown("GoodEnd1"));
        Assert.True(Find("GoodEndBGM").activeSelf);
        Assert.Null(GameObject.FindGameObjectWithTag(Car()));
    }

    [Fact]
    public void CareerRankCountsTheRivalsWithMoreGates()
    {
        Start("Title");
        EnterCareer();
        Race(FinishTop4);
        GameObject[] rivals = GameObject.FindGameObjectsWithTag("AICar");
        Assert.Equal("1/6", Shown("RankText"));
        Touch(rivals[0].name, "CP1");
        Assert.Equal("2/6", Shown("RankText"));
        // As many gates as the rival: not behind it.
        Touch(Car(), "CP2");
        Assert.Equal("1/6", Shown("RankText"));
        // A gate within 5 s of the car's last one doesn't count, for the player as for the rival.
        Touch(Car(), "CP3");
        Touch(rivals[0].name, "CP3");
        Assert.Equal("1/6", Shown("RankText"));
        Wait(5f);
        Touch(rivals[0].name, "CP4");
        Assert.Equal("2/6", Shown("RankText"));
        // A rival that finished is out of the count.
        RivalFinishes(rivals[0]);
        Host.Frame();
        Assert.Equal("1/6", Shown("RankText"));
    }
}
