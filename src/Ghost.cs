/*
 * Records the position and rotation of the object this component is on as time-stamped GhostShot
 * frames. It saves those frames to one of fourteen files under the persistent data path and plays
 * a saved list back on a separate ghost object. At Start it picks a file from the course and the
 * CarAngle flag, creates the ghost object and reads the frames back through a binder limited to
 * ghost types. Each Update first advances playback, once a list is loaded and playGhostRecording
 * has been called, then handles recording: StartRecordingGhost raises a flag, the next Update
 * starts a new list, and each later Update appends a frame until StopRecordingGhost. A
 * SaveGhostToFile method copies the recorded frames into the playback list and writes them, so the
 * saved run also becomes the one that plays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class Ghost : MonoBehaviour
{

    /// <summary>
    /// Multiplier on elapsed time in MoveGhost; at 1 the ghost replays at recorded speed, at 2 each
    /// Update advances replayTime twice as far.
    /// </summary>
    private float replayTimescale = 1f;
    /// <summary>
    /// Frames being recorded; StartRecording replaces it with a new empty list, RecordFrame appends
    /// to it, and every SaveGhostToFile method copies it, so StartRecording must have run before
    /// any save.
    /// </summary>
    private List<GhostShot> framesList;
    private List<GhostShot> framesList2;
    /// <summary>
    /// Frames played by MoveGhost, filled by Start from a file or by a save method from the current
    /// recording; Update calls MoveGhost only while this is non-null.
    /// </summary>
    private List<GhostShot> lastReplayList;
    private List<GhostShot> ghostReplayList;
    private GameObject gameManager;
    /// <summary>
    /// GameManager component, which Start reads for its CarAngle value when choosing a file.
    /// </summary>
    private GameManager manager;
    private bool ghostOnce = false;
    /// <summary>
    /// First object found under the tags Player1 to Player5; Start calls GetComponent on it without
    /// a null check, so one of these tags must be present in the scene.
    /// </summary>
    private GameObject player;
    private CarSoundControl carS;
    /// <summary>
    /// Ghost instance created by CreateGhost and posed by DoLerp.
    /// </summary>
    private GameObject theGhost;
    /// <summary>
    /// Index of the first frame whose offset from frame 0 is later than replayTime; 0 means
    /// MoveGhost restarts playback on its next call.
    /// </summary>
    private int replayIndex;
    /// <summary>
    /// Time stamp, in milliseconds, given to the next recorded frame.
    /// </summary>
    private float recordTime;
    /// <summary>
    /// Milliseconds of playback elapsed, measured from the first frame's timeMark.
    /// </summary>
    private float replayTime;
    /// <summary>
    /// Set by Start to show whether the file for the current course and angle was found; left
    /// unchanged when Start returns early.
    /// </summary>
    public bool ghostExist = false;

    /// <summary>
    /// Request flag set by StartRecordingGhost and cleared by the next Update, which then calls
    /// StartRecording.
    /// </summary>
    private bool startRecording = false;
    /// <summary>
    /// True from StartRecording until StopRecordingGhost; while set, each Update appends one frame.
    /// </summary>
    private bool recordingFrame = false;
    private bool recordHighScore = false;
    /// <summary>
    /// Set by playGhostRecording and cleared by StartRecording; MoveGhost runs each Update only
    /// while this is true and a frame list is loaded.
    /// </summary>
    private bool playRecording = false;

    // Only lets ghost data types be read back from a ghost file.
    private sealed class GhostBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Resolves the type name the formatter read from the stream, then unwraps array types
            // down to their element type, so GhostShot[] is checked as GhostShot.
            Type type = Type.GetType(typeName + ", " + assemblyName);
            Type check = type;
            while (check != null && check.IsArray)
            {
                check = check.GetElementType();
            }
            // List<GhostShot> is accepted by its exact type because List comes from the core
            // library, not from GhostShot's assembly; any other type must share GhostShot's
            // assembly. A name that cannot be resolved leaves check null and also ends in the
            // exception.
            if (check != null && (check == typeof(List<GhostShot>) || check.Assembly == typeof(GhostShot).Assembly))
            {
                return type;
            }
            // This exception escapes from Deserialize in Start; the stream opened there is closed
            // by its using block.
            throw new SerializationException("Unexpected type in ghost file: " + typeName);
        }
    }


    private void Start()
    {
        // The tags are tried in order from Player1 to Player5, and the first one found wins.
        player = GameObject.FindGameObjectWithTag("Player1");
        if (player == null) player = GameObject.FindGameObjectWithTag("Player2");
        if (player == null) player = GameObject.FindGameObjectWithTag("Player3");
        if (player == null) player = GameObject.FindGameObjectWithTag("Player4");
        if (player == null) player = GameObject.FindGameObjectWithTag("Player5");

        carS = player.GetComponent<CarSoundControl>();

        gameManager = GameObject.Find("GameManager");
        manager = (GameManager)gameManager.GetComponent(typeof(GameManager));

        Debug.Log("Loading Personal Ghost");
        // When ModeSelect.getA() returns 1, Start stops here: no ghost object is created, no file
        // is read and ghostExist keeps its earlier value.
        if (ModeSelect.getA() == 1)
        {
            return;
        }

        Debug.Log("Ghost tuuka");

        // Each pair of blocks below maps course and CarAngle to one file. The file number is
        // 2*course+1 when CarAngle is false and 2*course+2 when it is true. For example, course=3
        // with CarAngle true gives Ghost08. The save methods use the same numbering, so a save and
        // a load must use the same course and angle. A course outside 0 to 6 matches no block and
        // loads nothing.
        int course = Select.getB();

        // If the file exists, ghostExist is set and the ghost object is created before the file is
        // read, so a read that throws leaves the ghost in the scene, ghostExist true and
        // lastReplayList null, and MoveGhost is then never called.
        if (manager.CarAngle() == false && course == 0)
        {
            if (File.Exists(Application.persistentDataPath + "/Ghost01"))
            {
                ghostExist = true;
                lastReplayList = null;
                CreateGhost();
                BinaryFormatter bf = new BinaryFormatter();
                // With this binder, every type named in the file passes through GhostBinder, and a
                // file naming any other type throws instead of returning a list.
                bf.Binder = new GhostBinder();
                // The using block closes the stream once the list has been read, and also when
                // Deserialize throws.
                using (FileStream stream = File.Open(Application.persistentDataPath + "/Ghost01", FileMode.Open))
                    lastReplayList = (List<GhostShot>)bf.Deserialize(stream);

            }
            else
            {
                Debug.Log("No Ghost Found");
                ghostExist = false;
            }

        }
        // The blocks are tested one after another rather than as else-if, so every condition is
        // evaluated; as long as CarAngle returns the same value each time, at most one block
        // matches and lastReplayList is assigned once.
        if (manager.CarAngle() == true && course == 0)
        {
            if (File.Exists(Application.persistentDataPath + "/Ghost02"))
            {
                ghostExist = true;
                lastReplayList = null;
                CreateGhost();
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new GhostBinder();
                using (FileStream stream = File.Open(Application.persistentDataPath + "/Ghost02", FileMode.Open))
                    lastReplayList = (List<GhostShot>)bf.Deserialize(stream);

            }
            else
            {
                Debug.Log("No Ghost Found");
                ghostExist = false;
            }

        }


        if (manager.CarAngle() == false && course == 1)
        {
            if (File.Exists(Application.persistentDataPath + "/Ghost03"))
            {
                ghostExist = true;
                lastReplayList = null;
                CreateGhost();
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new GhostBinder();
                using (FileStream stream = File.Open(Application.persistentDataPath + "/Ghost03", FileMode.Open))
                    lastReplayList = (List<GhostShot>)bf.Deserialize(stream);

            }
            else
            {
                Debug.Log("No Ghost Found");
                ghostExist = false;
            }

        }
        if (manager.CarAngle() == true && course == 1)
        {
            if (File.Exists(Application.persistentDataPath + "/Ghost04"))
            {
                ghostExist = true;
                lastReplayList = null;
                CreateGhost();
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new GhostBinder();
                using (FileStream stream = File.Open(Application.persistentDataPath + "/Ghost04", FileMode.Open))
                    lastReplayList = (List<GhostShot>)bf.Deserialize(stream);

            }
            else
            {
                Debug.Log("No Ghost Found");
                ghostExist = false;
            }

        }




        if (manager.CarAngle() == false && course == 2)
        {
            if (File.Exists(Application.persistentDataPath + "/Ghost05"))
            {
                ghostExist = true;
                lastReplayList = null;
                CreateGhost();
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new GhostBinder();
                using (FileStream stream = File.Open(Application.persistentDataPath + "/Ghost05", FileMode.Open))
                    lastReplayList = (List<GhostShot>)bf.Deserialize(stream);

            }
            else
            {
                Debug.Log("No Ghost Found");
                ghostExist = false;
            }

        }
        if (manager.CarAngle() == true && course == 2)
        {
            if (File.Exists(Application.persistentDataPath + "/Ghost06"))
            {
                ghostExist = true;
                lastReplayList = null;
                CreateGhost();
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new GhostBinder();
                using (FileStream stream = File.Open(Application.persistentDataPath + "/Ghost06", FileMode.Open))
                    lastReplayList = (List<GhostShot>)bf.Deserialize(stream);

            }
            else
            {
                Debug.Log("No Ghost Found");
                ghostExist = false;
            }

        }



        if (manager.CarAngle() == false && course == 3)
        {
            if (File.Exists(Application.persistentDataPath + "/Ghost07"))
            {
                ghostExist = true;
                lastReplayList = null;
                CreateGhost();
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new GhostBinder();
                using (FileStream stream = File.Open(Application.persistentDataPath + "/Ghost07", FileMode.Open))
                    lastReplayList = (List<GhostShot>)bf.Deserialize(stream);

            }
            else
            {
                Debug.Log("No Ghost Found");
                ghostExist = false;
            }

        }
        if (manager.CarAngle() == true && course == 3)
        {
            if (File.Exists(Application.persistentDataPath + "/Ghost08"))
            {
                ghostExist = true;
                lastReplayList = null;
                CreateGhost();
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new GhostBinder();
                using (FileStream stream = File.Open(Application.persistentDataPath + "/Ghost08", FileMode.Open))
                    lastReplayList = (List<GhostShot>)bf.Deserialize(stream);

            }
            else
            {
                Debug.Log("No Ghost Found");
                ghostExist = false;
            }

        }



        if (manager.CarAngle() == false && course == 4)
        {
            if (File.Exists(Application.persistentDataPath + "/Ghost09"))
            {
                ghostExist = true;
                lastReplayList = null;
                CreateGhost();
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new GhostBinder();
                using (FileStream stream = File.Open(Application.persistentDataPath + "/Ghost09", FileMode.Open))
                    lastReplayList = (List<GhostShot>)bf.Deserialize(stream);

            }
            else
            {
                Debug.Log("No Ghost Found");
                ghostExist = false;
            }

        }
        if (manager.CarAngle() == true && course == 4)
        {
            if (File.Exists(Application.persistentDataPath + "/Ghost10"))
            {
                ghostExist = true;
                lastReplayList = null;
                CreateGhost();
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new GhostBinder();
                using (FileStream stream = File.Open(Application.persistentDataPath + "/Ghost10", FileMode.Open))
                    lastReplayList = (List<GhostShot>)bf.Deserialize(stream);

            }
            else
            {
                Debug.Log("No Ghost Found");
                ghostExist = false;
            }

        }





        if (manager.CarAngle() == false && course == 5)
        {
            if (File.Exists(Application.persistentDataPath + "/Ghost11"))
            {
                ghostExist = true;
                lastReplayList = null;
                CreateGhost();
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new GhostBinder();
                using (FileStream stream = File.Open(Application.persistentDataPath + "/Ghost11", FileMode.Open))
                    lastReplayList = (List<GhostShot>)bf.Deserialize(stream);

            }
            else
            {
                Debug.Log("No Ghost Found");
                ghostExist = false;
            }

        }
        if (manager.CarAngle() == true && course == 5)
        {
            if (File.Exists(Application.persistentDataPath + "/Ghost12"))
            {
                ghostExist = true;
                lastReplayList = null;
                CreateGhost();
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new GhostBinder();
                using (FileStream stream = File.Open(Application.persistentDataPath + "/Ghost12", FileMode.Open))
                    lastReplayList = (List<GhostShot>)bf.Deserialize(stream);

            }
            else
            {
                Debug.Log("No Ghost Found");
                ghostExist = false;
            }

        }




        if (manager.CarAngle() == false && course == 6)
        {
            if (File.Exists(Application.persistentDataPath + "/Ghost13"))
            {
                ghostExist = true;
                lastReplayList = null;
                CreateGhost();
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new GhostBinder();
                using (FileStream stream = File.Open(Application.persistentDataPath + "/Ghost13", FileMode.Open))
                    lastReplayList = (List<GhostShot>)bf.Deserialize(stream);

            }
            else
            {
                Debug.Log("No Ghost Found");
                ghostExist = false;
            }

        }
        // The last slot, Ghost14, pairs with SaveGhostToFile14 and is the highest file number this
        // numbering reaches.
        if (manager.CarAngle() == true && course == 6)
        {
            if (File.Exists(Application.persistentDataPath + "/Ghost14"))
            {
                ghostExist = true;
                lastReplayList = null;
                CreateGhost();
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new GhostBinder();
                using (FileStream stream = File.Open(Application.persistentDataPath + "/Ghost14", FileMode.Open))
                    lastReplayList = (List<GhostShot>)bf.Deserialize(stream);

            }
            else
            {
                Debug.Log("No Ghost Found");
                ghostExist = false;
            }

        }



    }
    // Update is called once per frame
    void Update()
    {
        // Playback runs before the recording step, so in an Update that both plays and records,
        // the ghost is placed first.
        if (lastReplayList != null && playRecording == true)
        {
            MoveGhost();
        }
        // Starting is deferred: StartRecordingGhost only marks the request, this branch creates
        // the list on the next Update, and because of the else the first frame is appended one
        // Update after that.
        if (startRecording == true)
        {
            startRecording = false;
            Debug.Log("Recording Started");
            StartRecording();
        }
        else
        {
            if (recordingFrame == true)
            {
                RecordFrame();
            }

        }

    }

    void RecordFrame()
    {
        // The stamp grows by smoothDeltaTime in milliseconds before each frame, so at a steady 60
        // frames per second successive stamps are about 16.7 apart; being smoothed, the step
        // follows recent frame times rather than the exact gap.
        recordTime += Time.smoothDeltaTime * 1000;
        // The pose comes from this component's own transform, so the component must sit on the
        // object whose motion is to be replayed.
        GhostShot loggedTransform = new GhostShot
        {
            timeMark = recordTime,
            posMark = transform.position,
            rotMark = transform.rotation

        };
        // Frames are appended in time order, which MoveGhost relies on when it scans forward
        // through the list.
        framesList.Add(loggedTransform);
    }

    public void StartRecording()
    {
        // A new list each time, so a list already copied by a save is not touched by the next
        // recording.
        framesList = new List<GhostShot>();
        replayIndex = 0;
        // Stamps start from the game clock in milliseconds, so they are absolute; playback
        // subtracts frame 0's stamp, so only the gaps between stamps matter.
        recordTime = Time.time * 1000;
        recordingFrame = true;
        // Recording stops playback; playGhostRecording must be called again to resume it.
        playRecording = false;
    }

    public void StopRecordingGhost()
    {
        Debug.Log("Stop Recording");
        // The frames stay in framesList after stopping, so a save method can still write them.
        recordingFrame = false;


    }

    public void playGhostRecording()
    {
        // Playback begins on the next Update only if lastReplayList is also non-null; replayIndex
        // is not reset here, so playback resumes from where it stopped.
        playRecording = true;
    }

    public void StartRecordingGhost()
    {
        startRecording = true;
    }

    public void MoveGhost()
    {
        Debug.Log("GhostCarMove");
        // replayTime counts from the first frame's time. The index moves on to the first frame
        // after it, so frame 0 is used only as the "from" side of the first pair and the ghost
        // keeps the recorded timing at any frame rate.
        if (replayIndex == 0)
        {
            replayTime = 0;
        }
        // Example: stamps 1000, 1016 and 1033 with replayTime 20 give offsets 0, 16 and 33; the
        // loop passes the first two and stops at index 2, so frames 1 and 2 are blended. Frame 0's
        // offset is 0 and replayTime is never negative, so a non-empty list always moves the index
        // to at least 1, keeping replayIndex - 1 valid.
        while (replayIndex < lastReplayList.Count && lastReplayList[replayIndex].timeMark - lastReplayList[0].timeMark <= replayTime)
        {
            replayIndex++;
        }
        if (replayIndex < lastReplayList.Count)
        {
            DoLerp(lastReplayList[replayIndex - 1], lastReplayList[replayIndex]);
            // Time advances only after the pose is set, so each Update draws the pose for the time
            // before its step, scaled by replayTimescale.
            replayTime += Time.smoothDeltaTime * 1000 * replayTimescale;
        }
        // Once replayTime passes the last stamp, the scan runs off the end and the ghost is not
        // moved that Update; resetting to 0 makes the next call start replayTime again at 0, so
        // playback loops. An empty list lands here on every call and never moves the ghost.
        if (replayIndex >= lastReplayList.Count)
        {
            replayIndex = 0;
        }
    }
    void DoLerp(GhostShot f1, GhostShot f2)
    {

        // The pose is written only while some object tagged Ghost exists; the one moved is
        // theGhost, as set by CreateGhost.
        if (GameObject.FindWithTag("Ghost") != null)
        {
            // InverseLerp gives how far the current stamp lies from f1's stamp to f2's; with 1016,
            // 1033 and a current stamp of 1020 it is 4/17, about 0.24. It clamps to 0 through 1,
            // so the ghost never moves past either frame, and the rotation below uses the same
            // fraction.
            theGhost.transform.position = Vector3.Slerp(f1.posMark, f2.posMark, Mathf.InverseLerp(f1.timeMark, f2.timeMark, lastReplayList[0].timeMark + replayTime));
            theGhost.transform.rotation = Quaternion.Slerp(f1.rotMark, f2.rotMark, Mathf.InverseLerp(f1.timeMark, f2.timeMark, lastReplayList[0].timeMark + replayTime));
        }
    }



    /// <summary>
    /// The fourteen save methods differ only in the file name: SaveGhostToFileN writes GhostNN with
    /// two digits, which matches the numbering Start reads, so SaveGhostToFile8 fills the slot that
    /// Start loads for course 3 with CarAngle true. The caller must choose N from the same course
    /// and angle.
    /// </summary>
    public void SaveGhostToFile1()
    {
        // The copy also becomes the playback list straight away, replacing any ghost loaded in
        // Start.
        lastReplayList = new List<GhostShot>(framesList);
        BinaryFormatter bf = new BinaryFormatter();
        // File.Create overwrites an existing file of that name, so each save replaces the earlier
        // ghost in that slot.
        FileStream file = File.Create(Application.persistentDataPath + "/Ghost01");
        Debug.Log("File Location: " + Application.persistentDataPath + "/Ghost01");

        lastReplayList = new List<GhostShot>(framesList);
        // Writing uses no binder, but Start reads through GhostBinder, so the list must hold only
        // types that binder accepts for the file to load again.
        bf.Serialize(file, lastReplayList);
        file.Close();
    }
    /// <summary>
    /// Same steps as SaveGhostToFile1, writing Ghost02, the slot Start loads for course 0 with
    /// CarAngle true.
    /// </summary>
    public void SaveGhostToFile2()
    {
        lastReplayList = new List<GhostShot>(framesList);
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/Ghost02");
        Debug.Log("File Location: " + Application.persistentDataPath + "/Ghost02");

        lastReplayList = new List<GhostShot>(framesList);
        bf.Serialize(file, lastReplayList);
        file.Close();
    }
    public void SaveGhostToFile3()
    {
        lastReplayList = new List<GhostShot>(framesList);
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/Ghost03");
        Debug.Log("File Location: " + Application.persistentDataPath + "/Ghost03");

        lastReplayList = new List<GhostShot>(framesList);
        bf.Serialize(file, lastReplayList);
        file.Close();
    }
    public void SaveGhostToFile4()
    {
        lastReplayList = new List<GhostShot>(framesList);
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/Ghost04");
        Debug.Log("File Location: " + Application.persistentDataPath + "/Ghost04");

        lastReplayList = new List<GhostShot>(framesList);
        bf.Serialize(file, lastReplayList);
        file.Close();
    }
    public void SaveGhostToFile5()
    {
        lastReplayList = new List<GhostShot>(framesList);
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/Ghost05");
        Debug.Log("File Location: " + Application.persistentDataPath + "/Ghost05");

        lastReplayList = new List<GhostShot>(framesList);
        bf.Serialize(file, lastReplayList);
        file.Close();
    }
    public void SaveGhostToFile6()
    {
        lastReplayList = new List<GhostShot>(framesList);
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/Ghost06");
        Debug.Log("File Location: " + Application.persistentDataPath + "/Ghost06");

        lastReplayList = new List<GhostShot>(framesList);
        bf.Serialize(file, lastReplayList);
        file.Close();
    }
    public void SaveGhostToFile7()
    {
        lastReplayList = new List<GhostShot>(framesList);
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/Ghost07");
        Debug.Log("File Location: " + Application.persistentDataPath + "/Ghost07");

        lastReplayList = new List<GhostShot>(framesList);
        bf.Serialize(file, lastReplayList);
        file.Close();
    }
    public void SaveGhostToFile8()
    {
        lastReplayList = new List<GhostShot>(framesList);
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/Ghost08");
        Debug.Log("File Location: " + Application.persistentDataPath + "/Ghost08");

        lastReplayList = new List<GhostShot>(framesList);
        bf.Serialize(file, lastReplayList);
        file.Close();
    }
    public void SaveGhostToFile9()
    {
        lastReplayList = new List<GhostShot>(framesList);
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/Ghost09");
        Debug.Log("File Location: " + Application.persistentDataPath + "/Ghost09");

        lastReplayList = new List<GhostShot>(framesList);
        bf.Serialize(file, lastReplayList);
        file.Close();
    }
    public void SaveGhostToFile10()
    {
        lastReplayList = new List<GhostShot>(framesList);
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/Ghost10");
        Debug.Log("File Location: " + Application.persistentDataPath + "/Ghost10");

        lastReplayList = new List<GhostShot>(framesList);
        bf.Serialize(file, lastReplayList);
        file.Close();
    }
    public void SaveGhostToFile11()
    {
        lastReplayList = new List<GhostShot>(framesList);
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/Ghost11");
        Debug.Log("File Location: " + Application.persistentDataPath + "/Ghost11");

        lastReplayList = new List<GhostShot>(framesList);
        bf.Serialize(file, lastReplayList);
        file.Close();
    }
    public void SaveGhostToFile12()
    {
        lastReplayList = new List<GhostShot>(framesList);
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/Ghost12");
        Debug.Log("File Location: " + Application.persistentDataPath + "/Ghost12");

        lastReplayList = new List<GhostShot>(framesList);
        bf.Serialize(file, lastReplayList);
        file.Close();
    }
    public void SaveGhostToFile13()
    {
        lastReplayList = new List<GhostShot>(framesList);
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/Ghost13");
        Debug.Log("File Location: " + Application.persistentDataPath + "/Ghost13");

        lastReplayList = new List<GhostShot>(framesList);
        bf.Serialize(file, lastReplayList);
        file.Close();
    }
    /// <summary>
    /// Same steps as SaveGhostToFile1, writing the highest slot, which Start loads for course 6
    /// with CarAngle true.
    /// </summary>
    public void SaveGhostToFile14()
    {
        lastReplayList = new List<GhostShot>(framesList);
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/Ghost14");
        Debug.Log("File Location: " + Application.persistentDataPath + "/Ghost14");

        lastReplayList = new List<GhostShot>(framesList);
        bf.Serialize(file, lastReplayList);
        file.Close();
    }

    public void CreateGhost()
    {
        // Does nothing when an object tagged Ghost already exists, so repeated calls make at most
        // one ghost; in that case theGhost is not assigned here.
        if (GameObject.FindWithTag("Ghost") == null)
        {
            // Loads GhostPrefab from a Resources folder; the instance must have a MeshRenderer,
            // since its material is replaced right after.
            theGhost =
            Instantiate(Resources.Load("GhostPrefab", typeof(GameObject))) as GameObject;

            // The tag is what later CreateGhost calls and DoLerp look for to find this object.
            theGhost.tag = "Ghost";
            theGhost.GetComponent<MeshRenderer>().material
            = Resources.Load("Ghost_Shader", typeof(Material)) as Material;
        }
    }

    /// <summary>
    /// This resets only the replay position, and with it MoveGhost's replayTime. The loaded frames
    /// and the recording state are kept.
    /// </summary>
    public void Default()
    {
        replayIndex = 0;


    }
}
