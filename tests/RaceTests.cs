using UnityEngine;
using Xunit;

/// <summary>
/// The race (Main): what the car meets on the road, and the dashboard.
/// </summary>
public class RaceTests : GameTest
{
    /// <summary>The time left and the bar showing it (full at the race's starting time, max).</summary>
    static void AssertTime(GameManager race, float expected, float max)
    {
        Assert.Equal(expected, race.timeRemain, 1);
        Assert.Equal(Mathf.Min(expected / max, 1f), race.timeBar.Fill, 3);
    }

    [Fact]
    public void RacePickupsAndHazardsMoveTheTimeBar()
    {
        Random.InitState(3);
        TimeAttack(0, 0, 0);
        GameManager race = Find("GameManager").GetComponent<GameManager>();
        // With the trigger held the car rolls, and the bar drains 0.1 a frame.
        Host.SetAxis("L_R_Trigger", 1f);
        Wait(1f);

        // A crate: +30, but never past the full bar; 100 - time/100 points; the crate is taken.
        GameObject crate = Find("Crate");
        Touch("Player1", "Crate");
        AssertTime(race, 2300f - 0.1f, 2300f);
        Assert.Equal(77, race.score);
        Assert.True(crate == null);
        Assert.Contains("♪ itemGet", Output);

        // Fire: -50 and -10 points; it stays on the road.
        Touch("Player1", "Fire");
        AssertTime(race, 2249.8f, 2300f);
        Assert.Equal(67, race.score);
        Assert.NotNull(Find("Fire"));
        // A tornado: the same, and it is gone.
        GameObject tornado = Find("Tornado");
        Touch("Player1", "Tornado");
        AssertTime(race, 2199.7f, 2300f);
        Assert.True(tornado == null);
        Assert.Equal(2, Played("damage"));
        // Running into the border: the same, with the crash sound.
        Host.Collide(Find("Player1"), Find("Border"));
        Host.Frame();
        AssertTime(race, 2149.6f, 2300f);
        Assert.Equal(47, race.score);
        Assert.Contains("♪ carDamage", Output);

        // Driving through a stop obstacle: the car is stopped, the crash sound and the obstacle is gone; no time taken.
        Leave("Player1", "StopObject/Body/Stop");
        Assert.InRange(Find("Player1").GetComponent<RCC_CarControllerV3>().speed, 0f, 1f);
        AssertTime(race, 2149.5f, 2300f);
        Assert.Null(Find("StopObject"));
        Assert.Equal(3, Played("damage"));

        // A crate the road brings below the full bar gives the whole 30.
        GameObject spawned = null;
        for (int i = 0; i < 600 && spawned == null; i++)
        {
            Host.Frame();
            spawned = GameObject.FindWithTag("Crate");
        }
        Assert.NotNull(spawned);
        float before = race.timeRemain;
        int score = race.score;
        Host.TriggerEnter(Find("Player1"), spawned);
        Host.Frame();
        AssertTime(race, before + 30f - 0.1f, 2300f);
        Assert.Equal(score + 100 - (int)(before + 30f) / 100, race.score);
        Assert.True(spawned == null);
    }

    [Fact]
    public void RaceStickThrottleReachesTopSpeedWhichScoresOnceEachFiftyOfTheBar()
    {
        TimeAttack(0, 0, 0);
        GameManager race = Find("GameManager").GetComponent<GameManager>();
        // The stick alone, the trigger left at rest: the road is at its cap when the bar passes
        // 2250, the car too when it passes 2200, and each scores once a pass.
        Host.SetAxis("Vertical", 1f);
        Wait(16f);
        Assert.InRange(Find("Player1").GetComponent<CarSoundControl>().speed, 600f, 603f);
        Assert.InRange(Find("Road").GetComponent<CarMove>().speed, 450f, 453f);
        Assert.Equal(3, race.score);
        Assert.Equal(0, Played("brake"));
    }

    [Fact]
    public void RaceMeteorsBreakOnTheRoadAndWreckRivals()
    {
        Start("Title");
        CareerTests.EnterCareer();
        CareerTests.Race(CareerTests.FinishTop4);
        GameManager race = Find("GameManager").GetComponent<GameManager>();
        GameObject[] meteors = GameObject.FindGameObjectsWithTag("Asteroid");
        for (int i = 0; i < 1200 && meteors.Length < 5; i++)
        {
            Host.Frame();
            meteors = GameObject.FindGameObjectsWithTag("Asteroid");
        }
        Assert.True(meteors.Length >= 5);

        // On the road a meteor bursts: the burst rides on the road; the meteor goes after 0.2 s,
        // the burst after 1.9 s.
        Host.Collide(meteors[0], Find("Road"));
        Host.Frame();
        Assert.Contains("♪ asteroidDestroy", Output);
        GameObject burst = Find("Road/Explosion(Clone)");
        Assert.NotNull(burst);
        Assert.False(meteors[0] == null);
        Wait(0.2f);
        Assert.True(meteors[0] == null);
        Assert.False(burst == null);
        Wait(1.7f);
        Assert.True(burst == null);

        // A rival drives on at 5 a second, and steers toward the middle from a meteor landing by it.
        GameObject runner = GameObject.FindGameObjectsWithTag("AICar")[1];
        Vector3 from = runner.transform.position;
        Wait(1f);
        Assert.Equal(5f, Vector3.Distance(from, runner.transform.position), 1);
        runner.transform.position = new Vector3(2f, 0f, runner.transform.position.z);
        Host.Frame();
        from = runner.transform.position;
        meteors[4].GetComponent<MeteorMove>().meteorPoint = from + new Vector3(1f, 0f, 1f);
        Host.TriggerEnter(runner, meteors[4]);
        Wait(1.1f);
        Assert.Equal(from.x - 5f, runner.transform.position.x, 1);

        // Each meteor that hits a rival is used up; the fourth wrecks the rival in a burst.
        GameObject rival = GameObject.FindGameObjectsWithTag("AICar")[0];
        for (int i = 1; i <= 4; i++)
        {
            Assert.False(rival == null);
            Host.Collide(meteors[i], rival);
            Host.Frame();
            Assert.True(meteors[i] == null);
        }
        Assert.True(rival == null);
        Assert.NotNull(Find("/Explosion(Clone)"));
        Assert.Equal(2, Played("asteroidDestroy"));

        // Running into a rival costs time as a border does.
        GameObject other = GameObject.FindGameObjectsWithTag("AICar")[0];
        Host.SetAxis("L_R_Trigger", 1f);
        Host.Frame();
        float before = race.timeRemain;
        Host.Collide(Find(CareerTests.Car()), other);
        Host.Frame();
        AssertTime(race, before - 50.1f, 1700f);
        Assert.Contains("♪ carDamage", Output);
        // A rival running into a stop obstacle clears it.
        Host.Collide(other, Find("StopObject/Body/Stop"));
        Host.Frame();
        Assert.Null(Find("StopObject"));
    }

    [Fact]
    public void RaceSkyPicksTheWeatherAndSpawnersPutObstaclesAheadOfTheCar()
    {
        // A rainy sky (0 or 1) runs the wipers and the rain; a clear one plays the music instead.
        Random.InitState(14);
        TimeAttack(0, 0, 0);
        Assert.True(Find("SkyBox").GetComponent<SkyBox>().rnd <= 1);
        Assert.False(Find("BGM").activeSelf);
        Assert.True(Find("Car_Window_Rain").activeSelf);
        Assert.True(Find("Decoy").GetComponent<Animator>().GetBool("Wiper"));
        Random.InitState(2);
        TimeAttack(0, 0, 0);
        Assert.True(Find("SkyBox").GetComponent<SkyBox>().rnd > 1);
        Assert.True(Find("BGM").activeSelf);
        Assert.False(Find("Car_Window_Rain").activeSelf);

        // Driving on, a stop obstacle and a tornado appear on the road ahead.
        GameManager race = Find("GameManager").GetComponent<GameManager>();
        GameObject car = Find("Player1");
        Host.SetAxis("L_R_Trigger", 1f);
        GameObject stop = null, tornado = null;
        for (int i = 0; i < 20 * 60 && (stop == null || tornado == null); i++)
        {
            Host.Frame();
            if (stop == null && (stop = Find("StopObject(Clone)")) != null)
            {
                Assert.InRange(stop.transform.position.z - car.transform.position.z, 99f, 100f);
            }
            if (tornado == null && (tornado = Find("Tornado(Clone)")) != null)
            {
                Assert.InRange(tornado.transform.position.z - car.transform.position.z, 114f, 115f);
            }
        }
        Assert.NotNull(stop);
        Assert.NotNull(tornado);

        // The spawned obstacle stops the car and goes (throttle off, so only the stop can take the
        // speed away within the physics steps that follow); the tornado takes time and goes.
        Host.SetAxis("L_R_Trigger", 0f);
        Leave("Player1", "StopObject(Clone)/Body/Stop");
        Wait(0.05f);
        Assert.Equal(0f, car.GetComponent<RCC_CarControllerV3>().speed);
        Assert.True(stop == null);
        Host.SetAxis("L_R_Trigger", 1f);
        float before = race.timeRemain;
        Touch("Player1", "Tornado(Clone)");
        Assert.Equal(before - 50.1f, race.timeRemain, 1);
        Assert.True(tornado == null);
    }

    static void AssertSpeedShown(string car, params string[] readouts)
    {
        float kmh = Find(car).GetComponent<RCC_CarControllerV3>().speed;
        Assert.True(kmh > 50f);
        foreach (string readout in readouts)
        {
            Assert.Equal(Mathf.FloorToInt(kmh - kmh / 10).ToString(), Shown(readout));
        }
    }

    [Fact]
    public void RaceDashboardShowsTheSpeedAndTogglesViewAndMusic()
    {
        PlayerPrefs.SetInt("No2_Car", 1);
        PlayerPrefs.SetInt("No4_Car", 1);
        TimeAttack(0, 0, 1);
        Host.SetAxis("Vertical", 1f);
        Wait(2f);
        AssertSpeedShown("Player2", "txtSpeed");

        // "v" switches to the cockpit camera and its listener; button 2 switches back.
        Camera view = Find("Main Camera").GetComponent<Camera>();
        AudioListener cockpit = Find("Car2/SubCamera").GetComponent<AudioListener>();
        Key("v");
        Assert.False(view.enabled);
        Assert.False(Find("Main Camera").GetComponent<AudioListener>().enabled);
        Assert.True(cockpit.enabled);
        Assert.False(Find("WindowDummy").activeSelf);
        Key("Joystick1Button2");
        Assert.True(view.enabled);
        Assert.False(cockpit.enabled);
        Assert.True(Find("WindowDummy").activeSelf);

        // "m" silences the race music; button 4 brings it back.
        AudioSource music = Find("GameBGM").GetComponent<AudioSource>();
        Key("m");
        Assert.False(music.enabled);
        Key("Joystick1Button4");
        Assert.True(music.enabled);

        // After the game over neither switch works.
        Key("f");
        Assert.NotNull(Shown("GameOverText"));
        Key("v");
        Key("m");
        Assert.True(view.enabled);
        Assert.True(music.enabled);

        // Retry, then car 4 shows the speed on both its readouts.
        Key("Joystick1Button0");
        Wait(5.1f);
        Assert.Equal("ModeSelect", Host.SceneName);
        TimeAttack(0, 0, 3);
        Wait(2f);
        AssertSpeedShown("Player4", "txtSpeed3", "txtSpeed4");
    }
}
