/*
 * Holds the shared state and helpers for every scene builder, ties each scene name to its builder
 * through Host, and builds the small menu scenes. Register does all the name-to-builder wiring and
 * adds the ghost resources. The builders only create objects, through Make and its Tmp and Btn
 * variants, and wire components and button listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

/// <summary>
/// The scenes the game loads by name, built as the editor would hold them: objects, names, tags,
/// components, Inspector values and button wiring. Assets are blank placeholders with names.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// Which movement script the Basement player gets: 1 PlayerController, 2 PlayerController2,
    /// 3 PlayerController3.
    /// </summary>
    public static int PlayerControllerNumber = 1;

    /// <summary>
    /// Six scene names map to six builders; each name is the key its builder is registered under.
    /// </summary>
    public static void Register()
    {
        Host.RegisterScene("Title", BuildTitle);
        Host.RegisterScene("ModeSelect", BuildModeSelect);
        Host.RegisterScene("Select", BuildSelect);
        Host.RegisterScene("Basement", BuildBasement);
        Host.RegisterScene("CareerMode", BuildCareerMode);
        Host.RegisterScene("Main", BuildMain);

        // Ghost.cs loads these by name.
        GameObject ghost = Host.Prefab("GhostPrefab");
        ghost.AddComponent<MeshRenderer>();
        Host.RegisterResource("GhostPrefab", ghost);
        Host.RegisterResource("Ghost_Shader", Mat("Ghost_Shader"));
    }

    // ---- helpers ----

    static GameObject Make(string name, GameObject parent)
    {
        // A null parent leaves the object at the scene root.
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        return go;
    }

    static GameObject Make(string name, GameObject parent, string tag)
    {
        // The tag is set after the object is created and parented.
        GameObject go = Make(name, parent);
        go.tag = tag;
        return go;
    }

    /// <summary>
    /// Returns the GameObject, so callers that need the text component fetch it with GetComponent.
    /// </summary>
    static GameObject Tmp(string name, GameObject parent, string text)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<TextMeshProUGUI>().text = text;
        return go;
    }

    static Button Btn(string name, GameObject parent)
    {
        return Make(name, parent).AddComponent<Button>();
    }

    static AudioClip Clip(string name)
    {
        // Each call makes a new clip, so two calls with the same name give two distinct objects.
        AudioClip clip = new AudioClip();
        clip.name = name;
        return clip;
    }

    static Material Mat(string name)
    {
        Material m = new Material();
        m.name = name;
        return m;
    }

    static GameObject EventSystemObject()
    {
        GameObject go = Make("EventSystem", null);
        go.AddComponent<EventSystem>();
        return go;
    }

    // ---- Title ----

    static void BuildTitle()
    {
        // The title scene holds only GameStart with its button clip; it has no EventSystem or
        // canvas.
        GameStart start = Make("GameStart", null).AddComponent<GameStart>();
        start.button = Clip("button");
    }

    // ---- ModeSelect ----

    static void BuildModeSelect()
    {
        EventSystemObject();
        // ModeSelect's three buttons call its own Career, TimeAttack and GameEnd methods.
        GameObject go = Make("ModeSelect", null);
        go.AddComponent<AudioSource>();
        ModeSelect mode = go.AddComponent<ModeSelect>();
        mode.buttonSound = Clip("buttonSound");

        GameObject canvas = Make("Canvas", null);
        Btn("CareerMode", canvas).onClick.AddListener(mode.Career);
        Btn("TimeAttackMode", canvas).onClick.AddListener(mode.TimeAttack);
        Btn("GameEnd", canvas).onClick.AddListener(mode.GameEnd);
    }

    // ---- Select (time attack) ----

    static void BuildSelect()
    {
        EventSystemObject();
        GameObject go = Make("Select", null);
        go.AddComponent<AudioSource>();
        Select select = go.AddComponent<Select>();
        select.buttonSound = Clip("buttonSound");

        GameObject canvas = Make("Canvas", null);
        select.choiceText = Tmp("ChoiceText", canvas, "").GetComponent<TextMeshProUGUI>();
        // Course buttons are named CourseA..CourseG, from 'A' + i.
        for (int i = 0; i < 7; i++)
        {
            // Copies the loop variable so each lambda keeps its own course index. If the lambdas
            // captured i directly, every button would pass the final value 7.
            int number = i;
            Button course = Btn("Course" + (char)('A' + i), canvas);
            course.onClick.AddListener(() => select.Course(number));
            // The first course button, CourseA, is kept as firstButton.
            if (i == 0)
            {
                select.firstButton = course;
            }
        }
        Btn("Direction", canvas).onClick.AddListener(select.Direction);
        // Car buttons are named Car1..Car5 but pass the 0-based index 0..4.
        for (int i = 0; i < 5; i++)
        {
            int number = i;
            Btn("Car" + (i + 1), canvas).onClick.AddListener(() => select.Car(number));
        }
        Btn("Race", canvas).onClick.AddListener(select.Race);
    }

    // ---- CareerMode ----

    static void BuildCareerMode()
    {
        // Course objects are roots, while their labels sit on the canvas. Index i holds
        // Course(i+1) and the label "COURSE i+1".
        GameObject canvas = Make("Canvas", null);
        GameObject go = Make("CareerMode", null);
        CareerMode career = go.AddComponent<CareerMode>();
        career.course = new GameObject[7];
        career.currentCourse = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            career.course[i] = Make("Course" + (i + 1), null);
            career.currentCourse[i] = Tmp("CurrentCourse" + (i + 1), canvas, "COURSE " + (i + 1));
        }
        // Two situation labels: NORMAL at index 0 and REVERSE at index 1.
        career.courseSituation = new GameObject[]
        {
            Tmp("CourseSituation1", canvas, "NORMAL"),
            Tmp("CourseSituation2", canvas, "REVERSE"),
        };
        career.car = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            career.car[i] = Tmp("Car" + (i + 1), canvas, "CAR " + (i + 1));
        }
        // The race-number text starts empty; the two button clips follow.
        career.raceNo = Tmp("RaceNo", canvas, "");
        career.buttonSound = Clip("buttonSound");
        career.buttonSound2 = Clip("buttonSound2");
    }
}
