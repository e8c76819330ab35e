using System;
using System.IO;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine is one static world, as in Unity: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh world on a fresh data folder, with the example's scene builders, and
/// plays it as the program does: input, clicks and contacts, then frames.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter output = new StringWriter();
    readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Directory.CreateDirectory(dataPath);
        Host.DataPath = dataPath;
        Host.Reset();
        Host.Out = output;
        Scenes.PlayerControllerNumber = 1;
        Scenes.Register();
    }

    public void Dispose()
    {
        Host.Out = Console.Out;
        Directory.Delete(dataPath, true);
    }

    protected static void Start(string scene)
    {
        Host.Start(scene);
        Host.Frame();
    }

    protected static void Key(string key)
    {
        Host.PressKey(key);
        Host.Frame();
    }

    protected static void Wait(float seconds)
    {
        Host.Run(seconds);
    }

    protected static void Click(string name)
    {
        Button button = Host.Find(name).GetComponent<Button>();
        button.Select();
        button.onClick.Invoke();
        Host.Frame();
    }

    protected static void Touch(string a, string b)
    {
        Host.TriggerEnter(Host.Find(a), Host.Find(b));
        Host.Frame();
    }

    /// <summary>
    /// From mode select (kept if it is on, else started) through Select into a time-attack race:
    /// course 0..6, direction 0 normal / 1 reverse, car 0..4.
    /// </summary>
    protected static void TimeAttack(int course, int direction, int car)
    {
        if (Host.SceneName != "ModeSelect")
        {
            Start("ModeSelect");
        }
        Click("TimeAttackMode");
        Wait(0.7f);
        Click("Course" + (char)('A' + course));
        if (Select.getA() != direction)
        {
            Click("Direction");
        }
        Click("Car" + (car + 1));
        Assert.Equal("COURSE " + (char)('A' + course) + "-" + (direction + 1) + "  CAR " + (car + 1), Shown("ChoiceText"));
        Click("Race");
        Wait(0.7f);
        Assert.Equal("Main", Host.SceneName);
    }

    protected static void Leave(string a, string b)
    {
        Host.TriggerExit(Host.Find(a), Host.Find(b));
        Host.Frame();
    }

    protected static GameObject Find(string nameOrTag)
    {
        return Host.Find(nameOrTag);
    }

    /// <summary>The text of the named object's TextMeshProUGUI or Text, or null when it is not shown.</summary>
    protected static string Shown(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null)
        {
            return null;
        }
        TextMeshProUGUI tmp = go.GetComponent<TextMeshProUGUI>();
        return tmp != null ? tmp.text : go.GetComponent<Text>().text;
    }

    protected string Output
    {
        get { return output.ToString(); }
    }

    /// <summary>How many times the clip was played (one "♪ clip" line each).</summary>
    protected int Played(string clip)
    {
        return Regex.Matches(Output, "^♪ " + clip + "\r?$", RegexOptions.Multiline).Count;
    }
}
