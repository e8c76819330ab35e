using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The host's part: builds the scene named as argument (else "Title"), then reads one command a line
/// from standard input and runs the frames it implies, until end of input or the game quits.
/// Usage: dotnet run --project example [Scene] [--controller 2|3]
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string scene = "Title";
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--controller" && i + 1 < args.Length)
            {
                Scenes.PlayerControllerNumber = int.Parse(args[++i]);
            }
            else
            {
                scene = args[i];
            }
        }

        Scenes.Register();
        try
        {
            Host.Start(scene);
        }
        catch (ArgumentException e)
        {
            Console.Error.WriteLine(e.Message);
            return 1;
        }
        // The first frame runs before any input, as the player sees the scene before acting.
        Host.Frame();

        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            try
            {
                Run(line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
            }
            catch (ArgumentException e)
            {
                Host.Out.WriteLine("error: " + line + ": " + e.Message);
            }
            catch (Exception e)
            {
                Host.Out.WriteLine("error: " + line + ": " + e.GetType().Name + ": " + e.Message);
            }
        }
        Host.Out.Flush();
        return 0;
    }

    static void Run(string[] w)
    {
        switch (w[0])
        {
            case "key":
                Need(w, 2);
                Host.PressKey(w[1]);
                Host.Frame();
                break;
            case "axis":
                Need(w, 3);
                Host.SetAxis(w[1], float.Parse(w[2], CultureInfo.InvariantCulture));
                break;
            case "wait":
                Need(w, 2);
                Host.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
                break;
            case "click":
                Need(w, 2);
                Button button = Find(w[1]).GetComponent<Button>();
                if (button == null)
                {
                    throw new ArgumentException("no Button on " + w[1]);
                }
                // A click selects the button first, as a pointer press does.
                button.Select();
                button.onClick.Invoke();
                Host.Frame();
                break;
            case "touch":
                Need(w, 3);
                Host.TriggerEnter(Find(w[1]), Find(w[2]));
                Host.Frame();
                break;
            case "leave":
                Need(w, 3);
                Host.TriggerExit(Find(w[1]), Find(w[2]));
                Host.Frame();
                break;
            case "hit":
                Need(w, 3);
                Host.Collide(Find(w[1]), Find(w[2]));
                Host.Frame();
                break;
            case "event":
                Need(w, 3);
                Host.SendEvent(Find(w[1]), w[2]);
                Host.Frame();
                break;
            case "show":
                Show();
                break;
            default:
                throw new ArgumentException("unknown command");
        }
    }

    static void Need(string[] w, int count)
    {
        if (w.Length < count)
        {
            throw new ArgumentException("expected " + (count - 1) + " argument(s)");
        }
    }

    static GameObject Find(string nameOrTag)
    {
        // "_" stands for a space when no object has the typed name: Stanley_Redgrave, Runner_Car.
        GameObject go = Host.Find(nameOrTag) ?? Host.Find(nameOrTag.Replace('_', ' '));
        if (go == null)
        {
            throw new ArgumentException("no object " + nameOrTag);
        }
        return go;
    }

    /// <summary>
    /// Prints the scene name, the texts of the active Text and TextMeshProUGUI objects and the saved
    /// PlayerPrefs (the lines of their file).
    /// </summary>
    static void Show()
    {
        Host.Out.WriteLine("scene: " + Host.SceneName);
        foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            Host.Out.WriteLine("  " + t.gameObject.name + ": " + t.text);
        }
        foreach (TextMeshProUGUI t in UnityEngine.Object.FindObjectsOfType<TextMeshProUGUI>())
        {
            Host.Out.WriteLine("  " + t.gameObject.name + ": " + t.text);
        }
        string prefs = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
        if (File.Exists(prefs))
        {
            // One key a line: name, type and value separated by tabs.
            foreach (string p in File.ReadAllLines(prefs))
            {
                string[] parts = p.Split('\t');
                Host.Out.WriteLine("  pref " + (parts.Length == 3 ? parts[0] + " = " + parts[2] : p));
            }
        }
    }
}
