using System;
using System.IO;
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
}
