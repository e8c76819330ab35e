/*
 * Plays the time-attack race scene through GameTest helpers: TimeAttack sets up a race on a course
 * and direction, Touch and Leave fire trigger contacts, and Wait advances game time. The tests
 * cover lap timing gated by a checkpoint, best times in PlayerPrefs and ghost files in the
 * persistent data path, and refusal of a ghost file holding a foreign type. They also cover
 * car-point totals and unlock bands at game over, and the drain rate of the time bar.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class TimeAttackTests : GameTest
{
    /// <summary>Throttle held until the car passes 50 km/h, which starts the race.</summary>
    static void Drive()
    {
        Host.SetAxis("L_R_Trigger", 1f);
        Wait(1.5f);
    }

    static string DataFile(string name)
    {
        // Resolves ghost files in the persistent data path, so the existence checks look in the
        // same folder the game writes to.
        return Path.Combine(Application.persistentDataPath, name);
    }

    [Fact]
    public void LapIsTimedAfterTheCheckpointAndTheNewBestIsShownAndSavedBeforeTheTrialLimit()
    {
        TimeAttack(0, 0, 0);
        Assert.True(Find("Wall1").activeSelf);
        Assert.False(Find("Wall2").activeSelf);
        MeshRenderer goal = Find("Goal").GetComponent<MeshRenderer>();
        Host.SetAxis("L_R_Trigger", 1f);
        Wait(1f);
        // The goal renderer switches on only when the race starts, which here falls between 1 and
        // 1.5 s of full throttle.
        Assert.False(goal.enabled);
        Wait(0.5f);
        Assert.True(goal.enabled);

        // The goal counts only once the checkpoint has taken its wall down.
        Touch("Car1", "Goal");
        Assert.Null(Shown("ResultText1"));
        Touch("Car1", "Check1");
        Assert.False(Find("Wall1").activeSelf);
        Wait(2f);
        Touch("Car1", "Goal");
        // Two seconds from checkpoint to goal show as 00:02, and with no earlier best the lap is
        // marked fastest.
        Assert.Equal("00:02", Shown("ResultText1"));
        Assert.Equal("FASTEST!", Shown("FastestText"));
        Assert.True(Find("Wall1").activeSelf);
        Wait(1f);
        Assert.Null(Shown("ResultText1"));
        Assert.Null(Shown("FastestText"));

        // After a crossing made backwards, leaving the goal facing ahead lets the next lap count.
        Find("Car1").transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        // A frame runs after each rotation so the new heading is in place before the trigger
        // fires.
        Host.Frame();
        Touch("Car1", "Goal");
        Find("Car1").transform.rotation = Quaternion.identity;
        Host.Frame();
        Leave("Car1", "Goal");
        Touch("Car1", "Check1");
        Wait(3f);
        Touch("Car1", "Goal");
        Assert.Equal("00:03", Shown("ResultText1"));
        // The 3 s lap is slower than the 2 s best, so the fastest label stays off.
        Assert.Null(Shown("FastestText"));

        // The race ends at its 30-second limit, with no game over: the new best is kept.
        Wait(30f);
        Assert.Equal("Title", Host.SceneName);
        // The kept best is the first lap's, which lies from 2 s up to the second lap's 3 s.
        Assert.InRange(PlayerPrefs.GetFloat("Fastest1"), 2f, 3f);
    }

    [Fact]
    public void ReverseChosenInSelectTurnsTheCarAndKeepsTheReverseBestAndGhost()
    {
        // Both directions, so a career direction left in CareerMode's statics can't pass for Select's.
        TimeAttack(0, 0, 0);
        Assert.Equal(0f, Find("Car1").transform.eulerAngles.y, 1);
        TimeAttack(0, 1, 0);
        // Reverse turns the car to 180 degrees, checked to one decimal place, and swaps which wall
        // is up.
        Assert.Equal(180f, Find("Car1").transform.eulerAngles.y, 1);
        Assert.False(Find("Wall1").activeSelf);
        Assert.True(Find("Wall2").activeSelf);

        Drive();
        Touch("Car1", "Check2");
        Assert.False(Find("Wall2").activeSelf);
        Wait(1f);
        Touch("Car1", "Goal");
        Assert.NotNull(Shown("ResultText2"));
        Assert.Equal("FASTEST!", Shown("FastestText"));
        Assert.True(Find("Wall2").activeSelf);
        // Ghost files are numbered from course and direction: course A reverse is 02, A forward
        // would be 01, and course B forward below gives 03.
        Assert.True(File.Exists(DataFile("Ghost02")));
        Assert.False(File.Exists(DataFile("Ghost01")));

        // Key f ends the race; the game-over screen then lists the best time for each course and
        // direction.
        Key("f");
        Assert.StartsWith("COURSE A-2 FASTEST:00:01", Shown("HighResultText2"));
        Assert.Null(Shown("HighResultText1"));
        // The reverse best is stored under Fastest2 only, and the forward key is never written.
        Assert.InRange(PlayerPrefs.GetFloat("Fastest2"), 1f, 2f);
        Assert.False(PlayerPrefs.HasKey("Fastest1"));
    }

    [Fact]
    public void GhostOfTheBestLapIsSavedThenReplayedInTheNextRace()
    {
        TimeAttack(1, 0, 0);
        Drive();
        Touch("Car1", "Check1");
        Wait(1f);
        Touch("Car1", "Goal");
        Assert.True(File.Exists(DataFile("Ghost03")));
        // The ghost file is written at once, but no ghost object appears in the race that recorded
        // it.
        Assert.Null(GameObject.FindWithTag("Ghost"));

        TimeAttack(1, 0, 0);
        GameObject ghost = GameObject.FindWithTag("Ghost");
        Assert.NotNull(ghost);
        // Before driving, the replayed ghost waits at the origin.
        Assert.Equal(Vector3.zero, ghost.transform.position);
        Drive();
        // It follows the recorded lap, which ran forward from the start.
        Vector3 before = ghost.transform.position;
        Wait(0.5f);
        Vector3 after = ghost.transform.position;
        // Once the race starts, the ghost is already past the origin and keeps moving along
        // positive z.
        Assert.True(before.z > 0f);
        Assert.True(after.z > before.z);
    }

    /// <summary>
    /// A serializable type outside the ghost format. Its OnDeserialized callback sets Built, so any
    /// instance the ghost reader built would show.
    /// </summary>
    [Serializable]
    public class Intruder
    {
        public static bool Built;

        [OnDeserialized]
        void Done(StreamingContext context)
        {
            Built = true;
        }
    }

    [Fact]
    public void GhostFileHoldingAForeignTypeIsRefusedAndTheRaceGoesOn()
    {
        Intruder.Built = false;
        using (FileStream file = File.Create(DataFile("Ghost01")))
        {
            // BinaryFormatter writes the type name into the stream, so the reader can see this is
            // no ghost type.
            new BinaryFormatter().Serialize(file, new Intruder());
        }
        TimeAttack(0, 0, 0);
        Drive();
        // Built stays false because the reader refused the type before building an object.
        Assert.False(Intruder.Built);
        // The exception escapes Ghost.Start and is logged, as the engine does; the ghost made before the read stays put.
        Assert.Contains("SerializationException: Unexpected type in ghost file: TimeAttackTests+Intruder", Output);
        Assert.Equal(Vector3.zero, GameObject.FindWithTag("Ghost").transform.position);
        // The race itself still started, since the goal is shown.
        Assert.True(Find("Goal").GetComponent<MeshRenderer>().enabled);
        // The refused file is closed again, so the best lap's ghost replaces it.
        Touch("Car1", "Check1");
        Touch("Car1", "Goal");
        Assert.NotNull(Shown("ResultText1"));
        Assert.Equal("FASTEST!", Shown("FastestText"));
        Assert.DoesNotContain("IOException", Output);
    }

    [Fact]
    public void GameOverAddsTheRacePointsUnlocksTheNextCarAndOffersRetryThenQuit()
    {
        PlayerPrefs.SetInt("CarPoint", 600);
        TimeAttack(0, 0, 0);
        Drive();
        Touch("Car1", "Crate"); // 100 - 2300 / 100 with the bar topped up: +77
        Touch("Car1", "Fire");  // -10
        Key("f");
        // 600 + 77 - 10 = 667, both shown and saved.
        Assert.Equal("CAR POINT:667", Shown("CarPointText"));
        Assert.Equal(667, PlayerPrefs.GetInt("CarPoint"));
        // 667 falls in the 651 to 949 band, so car 2 alone is unlocked and its banner shown.
        Assert.Equal(1, PlayerPrefs.GetInt("No2_Car"));
        Assert.False(PlayerPrefs.HasKey("No3_Car"));
        Assert.NotNull(Shown("SecondCar"));

        // Retry; the quit pressed after it is ignored.
        Key("Joystick1Button0");
        Key("Joystick1Button1");
        // Retry leaves Main between 4.8 and 5.1 s after the press.
        Wait(4.8f);
        Assert.Equal("Main", Host.SceneName);
        Wait(0.3f);
        Assert.Equal("ModeSelect", Host.SceneName);
        Assert.False(Host.QuitRequested);

        // The unlocked car can be taken now.
        Click("TimeAttackMode");
        Wait(0.7f);
        Click("Car2");
        Assert.EndsWith("CAR 2", Shown("ChoiceText"));
        Click("Race");
        Wait(0.7f);
        Assert.True(Find("Car2").activeSelf);
        Drive();
        Key("f");
        Key("Joystick1Button1");
        Wait(4.8f);
        Assert.False(Host.QuitRequested);
        Wait(0.3f);
        // With no retry pressed, quit takes effect after the same delay.
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void UnlockBandsFollowTheCarPointsAtGameOver()
    {
        // Each pair sits on a band edge: up to 650 unlocks nothing past car 1, 651 to 949 car 2,
        // 950 to 1349 car 3, 1350 to 1699 car 4, and 1700 upward car 5.
        int[] points = { 650, 651, 949, 950, 1349, 1350, 1699, 1700 };
        int[] lastCar = { 1, 2, 2, 3, 3, 4, 4, 5 };
        string[] banners = { "SecondCar", "ThirdCar", "FourthCar", "FifthCar" };
        Start("ModeSelect");
        Click("TimeAttackMode");
        for (int i = 0; i < points.Length; i++)
        {
            // Wiped each round so an unlock from an earlier band can't carry over.
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("CarPoint", points[i]);
            Start("Main");
            Drive();
            Key("f");
            // No race points are earned, so game over leaves the total unchanged.
            Assert.Equal(points[i], PlayerPrefs.GetInt("CarPoint"));
            for (int car = 2; car <= 5; car++)
            {
                Assert.True((car <= lastCar[i] ? 1 : 0) == PlayerPrefs.GetInt("No" + car + "_Car"), points[i] + " points, car " + car);
                // Only the highest unlocked car's banner shows; for example, 1350 points shows
                // FourthCar alone.
                Assert.True((car == lastCar[i]) == (Shown(banners[car - 2]) != null), points[i] + " points, banner " + car);
            }
        }
    }

    [Fact]
    public void TimeBarDrainsElevenTimesFasterStoppedAndGameIsOverWhenItIsEmpty()
    {
        TimeAttack(4, 0, 0); // course E: a 1200 bar
        SimpleHealthBar bar = Find("TimeBar").GetComponent<SimpleHealthBar>();
        float start = bar.Fill;
        Wait(1f);
        // Stopped, the bar loses 66 of its 1200 units each second; moving, it loses 6, eleven
        // times fewer.
        Assert.Equal(66f / 1200f, start - bar.Fill, 3);
        Host.SetAxis("L_R_Trigger", 1f);
        // The 0.1 s lets the car pick up speed before the moving rate is measured.
        Wait(0.1f);
        start = bar.Fill;
        Wait(1f);
        Assert.Equal(6f / 1200f, start - bar.Fill, 3);

        Host.SetAxis("L_R_Trigger", 0f);
        Wait(15f);
        Assert.Null(Shown("GameOverText"));
        Wait(3f);
        Assert.Equal(0f, bar.Fill);
        // Traced: 1200 less 66, 6 and up to about 7 for the 0.1 s leaves about 1121; 15 s stopped
        // takes 990, and the next 3 s (198) empties the bar.
        Assert.Equal("GAME OVER", Shown("GameOverText"));
        // A time-out earns no points, so the total shows 0.
        Assert.Equal("CAR POINT:0", Shown("CarPointText"));
    }

    [Fact]
    public void RaceGoesBackToTitleAtThirtySecondsEvenAfterGameOver()
    {
        Start("ModeSelect");
        Click("TimeAttackMode");
        Start("Main");
        Drive();
        Key("f");
        Assert.Equal("GAME OVER", Shown("GameOverText"));
        Wait(28.2f);
        // 1.5 s of driving plus 28.2 s keeps Main; 0.3 s more passes the 30-second limit.
        Assert.Equal("Main", Host.SceneName);
        Wait(0.3f);
        Assert.Equal("Title", Host.SceneName);
    }
}
