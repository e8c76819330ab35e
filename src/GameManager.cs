/*
 * Sets up and runs one race scene. Awake finds the scene's waypoints, brake zones, AI cars, player
 * cars and road sets by name or tag and hides them. It then turns back on only the car, road set,
 * walls, brake zones, AI cars and waypoint containers picked by the static ModeSelect, CareerMode
 * and Select getters. Start, which Unity runs after every Awake, draws a career win condition,
 * bakes the nav mesh for the active road set and sets the lighting. Update drains the time bar
 * each frame, opens the race once the car reaches speed 50, drives ghost recording and calls
 * GameOver when the bar empties. Other objects feed the race back in through LapPlus, TimeUp,
 * TimeLoss, ScoreUp, Goal and AiCarGoal. Best times and car points persist in PlayerPrefs, and the
 * static stage counter carries career wins across scene loads to choose the ending.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using XInputDotNetPure;
using TMPro;
/// <summary>
/// GetComponent calls in Awake expect an AudioSource and a RankManager on this same object, and
/// every inspector array used by index must be filled to the sizes read below.
/// </summary>
public class GameManager : MonoBehaviour {
    /// <summary>
    /// Finish time for each course and direction slot, 0 to 13. A course's forward run uses the
    /// even slot and its reversed run the odd one above it, so roads is 0 and 1, roads2 is 2 and 3,
    /// and roads7 is 12 and 13. Only Goal in mode 0 writes here.
    /// </summary>
    float[] raceResult = new float[14];
    /// <summary>
    /// Best time per slot, loaded in Awake from the keys Fastest1 to Fastest14, where the key
    /// number is the slot plus one. Goal compares each new finish against it and GameOver shows and
    /// stores it again.
    /// </summary>
    float[] raceHightResult = new float[14];
    public GameObject gameOverText;
    GameObject meteorField;
    /// <summary>
    /// Five entries, filled in Awake only when career mode matches one of the fourteen course and
    /// direction blocks. Start picks the target car for the fifth win condition from them, so in
    /// any other case these entries stay null.
    /// </summary>
    private GameObject[] currentAICar = new GameObject[5];//現在のAICAR取得用
    /// <summary>
    /// Seventy AI car objects found by exact name and all hidden. Each career course and direction
    /// owns three cars from indices 0 to 41 and two from 42 to 69, and only the matching block
    /// turns its five back on.
    /// </summary>
    private GameObject[] aiCar = new GameObject[70];
    /// <summary>
    /// Holds 150 objects found by the names "Brake Zone 0" to "Brake Zone 149". Awake hides all of
    /// them, then each career course and direction turns on its own fixed set. Some indices, such
    /// as 18, 19, 36, 67, 77, 115 and 135, belong to more than one set, which is harmless because
    /// only one block runs per scene.
    /// </summary>
    GameObject[] brakeZone = new GameObject[150];//用途不明
    /// <summary>
    /// Fourteen objects named WayP1 to WayP14, all hidden at first. At most one comes back on, at
    /// index 2 * stageNow + carDirection. For example, course 4 reversed enables index 9.
    /// </summary>
    private GameObject[] wayP = new GameObject[14];
    MeteorSpawn meteorS;//隕石情報取得用
    AudioSource meteorSound;//隕石用SE管理
    /// <summary>
    /// lap starts at 1 and only LapPlus raises it. highScore is read from the HighScore key or set
    /// to 0 when that key is absent.
    /// </summary>
    int lap=1,highScore;
    /// <summary>
    /// Counts seconds of scene time up to 30. When it reaches 30, Update loads the Title scene
    /// whatever the race state.
    /// </summary>
    float taikenbancounter;
    GameObject player;//プレイヤー取得
    CarSoundControl carS;//車関連情報管理、ラップ情報
    GameObject crateO;
    CrateSpawn crateS;
    GameObject  directionalL;
    GameObject roads;
    GameObject roads2;
    GameObject tornadoField;
    TornadoSpawn tornadoS;
    /// <summary>
    /// Seconds added each frame while carS.raceOK and goalSetOK are both true. Goal copies it into
    /// raceResult, and it returns to 0 whenever raceOK drops in the ModeSelect.getB() == 1 mode.
    /// </summary>
    private float raceCounter;
    GameObject roads3,roads4,roads5,roads6,roads7;
    private Ghost carG;
    /// <summary>
    /// Start fills slots 0 to 6 with the NavMeshSurface of the active road set, in the order roads,
    /// roads2, roads5, roads3, roads4, roads6, roads7 for courses 0, 1, 4, 2, 3, 5, 6.
    /// </summary>
    NavMeshSurface[] navS = new NavMeshSurface[8];
    /// <summary>
    /// ghostRec makes StartRecordingGhost run once per lap, and ghostPlay makes carG.Default run
    /// once before playback. Update clears both when the car leaves the race after a goal.
    /// </summary>
    private bool ghostRec,ghostPlay,ghostRecEnd,saveRec;
    GameObject skyboxG;//現在のスカイボックス情報取得、照明関連調整用
    SkyBox skyboxS;
    public GameObject carPointText;//現在のCP表示
    GameObject car1,car2,car3,car4,car5;//使用車保持
    /// <summary>
    /// carPoint is read from the CarPoint key, and GameOver adds score to it. The car2OKA to
    /// car5OKA flags start at 0 each scene, and GameOver sets them to 1 and saves them as No2_Car
    /// to No5_Car once carPoint crosses each threshold.
    /// </summary>
    int carPoint,car2OKA,car3OKA,car4OKA,car5OKA,carNow;//CP管理（仮）
    public GameObject secondCar,thirdCar,fourthCar,fifthCar;//カーセレクト画面使用

    bool gameOverOnce;//用途不明
    /// <summary>
    /// In career mode, Start draws a value from 1 to 5. Values 1 to 4 show condition text 0 to 3,
    /// and 5 makes winning against one named AI car the goal. AiCarGoal ends the race once the
    /// count of finished AI cars exceeds goalConditions - 1. Outside career mode it stays 0, so the
    /// first AI finish triggers GameOver unless winAicar is set.
    /// </summary>
    int goalConditions;
    GameObject mainC;
    /// <summary>
    /// Camera position captured in Start. PositionReset restores only its y component.
    /// </summary>
    Vector3 mainCV;
    public GameObject rankMaster;
    RankManager rankM;
    /// <summary>
    /// Becomes true through GoalSet or, outside mode 1, when Update first sees speed 50 or more.
    /// Combined with carS.raceOK, it shows the goal mesh and lets raceCounter run.
    /// </summary>
    bool goalSetOK;//ゴールセット用
    GameObject lapObject;//ラップポイント
    BoxCollider lapCollider;//ラップポイントの当たり判定
    bool lapOnce;//用途不明
    /// <summary>
    /// Read only in career mode from CareerMode.getB(). 0 keeps the car's placed heading and 1
    /// turns it round, and the fourteen setup blocks in Awake test it together with stageNow.
    /// </summary>
    int carDirection;//<1周目ならチュートリアルで取得した値
    /// <summary>
    /// Static, so it survives the CareerMode scene reload. Each career Goal raises it by one, a
    /// value of 3 or more triggers Ending, and GameOver chooses the bad or normal ending from 0, 1
    /// or 2 and then sets it back to 0.
    /// </summary>
    public static int stage;//カーズゴッド杯での周回数、進行状況取得用
    /// <summary>
    /// Car index 0 to 4 from CareerMode.getC(), used only in career mode to pick which of car1 to
    /// car5 stays active.
    /// </summary>
    int currentCar;//カーズゴッド杯使用車保持用
    /// <summary>
    /// Set in career mode from CareerMode.getA() and used with carDirection to choose the brake
    /// zones, waypoints and AI cars.
    /// </summary>
    public int stageNow;//マップ種類判別用
    MeshRenderer goalM;
    int turboCounter;//用途不明
    GameObject soundManager2;
    SoundManager2 soundMT;//サウンドマネージャー２のスクリプト取得用関数
    bool cp1,cp2,cp3,cp4;//用途不明
    StopSpawn stopM;
    public GameObject stopManager;
    /// <summary>
    /// Name of the AI car drawn when goalConditions is 5, copied from the chosen currentAICar entry
    /// and shown as "WIN " plus the name.
    /// </summary>
    public string targetAicarname;//ターゲットAI名保持用
    /// <summary>
    /// When true, AiCarGoal no longer ends the race on AI finishes, and Goal shows positionText[4]
    /// instead of a placing.
    /// </summary>
    public bool winAicar;//ターゲットAIフラグ変更用
    public bool actEnd;//用途不明
    public bool goalOnce;//ゴール限定コード用
    public GameObject[] wall;//用途不明
    RCC_CarControllerV3 carControlSet;//速度取得用
    public TextMeshProUGUI[] resultText;//タイム表記用（アニメーションで表示される）
    public TextMeshProUGUI[] highResultText;//タイム表記用（前回ベストタイム用、シーン開始時に表示）
    public TextMeshProUGUI fastestText;//ベストタイム更新時に表示
    public TextMeshProUGUI[] positionText;//ポイジョン表示
    /// <summary>
    /// Awake sets it per course (2300, 2000, 1500, 1700, 1200, 1450, 1700 for courses 0 to 6), but
    /// Start replaces it with 1700 in career mode. It is the denominator of every timeBar.UpdateBar
    /// call.
    /// </summary>
    private float maxTime;//タイムラプスリマイン値の最大値
    /// <summary>
    /// nextPicture stops Update from starting a second NextP while one is waiting. buttonOnce
    /// accepts only the first of the retry and quit buttons after a game over.
    /// </summary>
    private bool nextPicture, buttonOnce;//ゲームオーバー時のコマ送り用
    private AudioSource audioSource;
    public AudioClip buttonSound;
    private Animator anim;
    public GameObject fireWorks, retryText, quitText;
    GameObject carGhost;
    public int score, rng;
    public static int goalPosition;//ゴール時の順位
    /// <summary>
    /// Raised by AiCarGoal. At the player's goal, values 0 to 3 choose positionText 0 to 3, and a
    /// higher count shows no placing.
    /// </summary>
    public int aiCarGoalCount;//現在のゴールAI数
    public GameObject[] check;//2周目から無効になったチェックポイント、カーズゴッド杯で利用
    /// <summary>
    /// Time bar value. Update lowers it each frame and clamps it at 0. LapPlus, TimeUp and TimeLoss
    /// adjust it, and Goal refills it to the course's full value.
    /// </summary>
    public float timeRemain;//タイムラプスリマインバー
    public bool gameOver;//ゲームオーバーフラグ
    /// <summary>
    /// True when the car was turned 180 degrees. It picks the odd result slot, the check2On
    /// checkpoint test and the COURSE x-2 labels.
    /// </summary>
    private bool carAngle;//2周目前提条件
    private RCC_AIWaypointsContainer[] aiNav;//チュートリアル用QP
    /// <summary>
    /// Fourteen inspector objects, all hidden in Awake. Career blocks enable one each, in the order
    /// course 0, course 1, course 4, course 2, course 3, course 5, course 6, with forward before
    /// reverse. This is not the 2 * stage + direction order used for wayP.
    /// </summary>
    public GameObject[] wayPointC;//世界線移動WAYPOINT保護
    public GameObject goalO;//ゴール判定取得用
    public TextMeshProUGUI[] conditions;//カーズゴッド杯用
    public SimpleHealthBar timeBar;
    public GameObject[] badEndPictures;
    public GameObject[] normalEnd1Pictures,normalEnd2Pictures,goodEndPictures;
    public GameObject gameBgm,badEndBgm,normalEndBgm,normalEndBgm2, goodEndBgm,tornadoMaster,meteorMaster,stopMaster,boxMaster, shipMaster,normalBgm;
    /// <summary>
    /// Index 0 to 2 into whichever ending picture array is playing. NextP raises it every 10
    /// seconds and it stops at 2.
    /// </summary>
    private int pictureNumber;
    /// <summary>
    /// Each flag starts one ending slideshow in Update and also stops its setup code from running
    /// twice.
    /// </summary>
    private bool badEndingOK,normalEnding1OK,normalEnding2OK,goodEndOK;
    private float NoSState,NoSMax;
    public GameObject[] conditionLines;
    /// <summary>
    /// Every GameObject.Find and FindGameObjectWithTag here only finds active objects, so each
    /// lookup must run before the object is hidden. An object missing or inactive at load gives
    /// null and the SetActive call after it throws.
    /// </summary>
    private void Awake() {
        // Start later shows only the line for the drawn condition.
        for(int i = 0; i < conditionLines.Length; i++) {
         conditionLines[i].SetActive(false); 
        }
        audioSource = GetComponent<AudioSource>();
        // The lap trigger must be active in the scene to be found. It is set active again here,
        // and Update also enables it once the car reaches speed 50 in career mode.
        lapObject = GameObject.Find("Lap");
        lapObject.SetActive(true);
        rankM = GetComponent<RankManager>();
        // ModeSelect.getB() == 1 is also the mode in which Update records and plays ghosts and
        // GameOver shows best times.
        if(ModeSelect.getB() == 1) {
            rankM.enabled=false;
        }
        // Each name WayP1 to WayP14 must match one active object, because the loop below calls
        // SetActive on every entry.
        wayP[0]  = GameObject.Find("WayP1");
        wayP[1]  = GameObject.Find("WayP2");
        wayP[2]  = GameObject.Find("WayP3");
        wayP[3]  = GameObject.Find("WayP4");
        wayP[4]  = GameObject.Find("WayP5");
        wayP[5]  = GameObject.Find("WayP6");
        wayP[6]  = GameObject.Find("WayP7");
        wayP[7]  = GameObject.Find("WayP8");
        wayP[8]  = GameObject.Find("WayP9");
        wayP[9]  = GameObject.Find("WayP10");
        wayP[10] = GameObject.Find("WayP11");
        wayP[11] = GameObject.Find("WayP12");
        wayP[12] = GameObject.Find("WayP13");
        wayP[13] = GameObject.Find("WayP14");
        // All fourteen stay hidden unless a career block enables the one for its course and
        // direction.
        for(int i = 0; i < wayP.Length; i++) {
         wayP[i].SetActive(false);
        }
        // The sound manager reference is kept in soundMT.
        soundManager2 = GameObject.Find("SoundManager2");
        soundMT = soundManager2.GetComponent<SoundManager2>();
        // Names run from "Brake Zone 0" to "Brake Zone 149" with no gaps, since the hiding loop
        // touches all 150 entries.
        brakeZone[0]  = GameObject.Find("Brake Zone 0");
        brakeZone[1]  = GameObject.Find("Brake Zone 1");
        brakeZone[2]  = GameObject.Find("Brake Zone 2");
        brakeZone[3]  = GameObject.Find("Brake Zone 3");
        brakeZone[4]  = GameObject.Find("Brake Zone 4");
        brakeZone[5]  = GameObject.Find("Brake Zone 5");
        brakeZone[6]  = GameObject.Find("Brake Zone 6");
        brakeZone[7]  = GameObject.Find("Brake Zone 7");
        brakeZone[8]  = GameObject.Find("Brake Zone 8");
        brakeZone[9]  = GameObject.Find("Brake Zone 9");
        brakeZone[10]  = GameObject.Find("Brake Zone 10");
       brakeZone[11]  = GameObject.Find("Brake Zone 11");
        brakeZone[12]  = GameObject.Find("Brake Zone 12");
       brakeZone[13]  = GameObject.Find("Brake Zone 13");
        brakeZone[14]  = GameObject.Find("Brake Zone 14");
        brakeZone[15]  = GameObject.Find("Brake Zone 15");
       brakeZone[16]  = GameObject.Find("Brake Zone 16");
        brakeZone[17]  = GameObject.Find("Brake Zone 17");
       brakeZone[18]  = GameObject.Find("Brake Zone 18");
        brakeZone[19]  = GameObject.Find("Brake Zone 19");
        brakeZone[20]  = GameObject.Find("Brake Zone 20");
       brakeZone[21]  = GameObject.Find("Brake Zone 21");
        brakeZone[22]  = GameObject.Find("Brake Zone 22");
       brakeZone[23]  = GameObject.Find("Brake Zone 23");
        brakeZone[24]  = GameObject.Find("Brake Zone 24");
        brakeZone[25]  = GameObject.Find("Brake Zone 25");
       brakeZone[26]  = GameObject.Find("Brake Zone 26");
        brakeZone[27]  = GameObject.Find("Brake Zone 27");
       brakeZone[28]  = GameObject.Find("Brake Zone 28");
        brakeZone[29]  = GameObject.Find("Brake Zone 29");
        brakeZone[30]  = GameObject.Find("Brake Zone 30");
        brakeZone[31]  = GameObject.Find("Brake Zone 31");
        brakeZone[32]  = GameObject.Find("Brake Zone 32");
        brakeZone[33]  = GameObject.Find("Brake Zone 33");
        brakeZone[34]  = GameObject.Find("Brake Zone 34");
        brakeZone[35]  = GameObject.Find("Brake Zone 35");
        brakeZone[36]  = GameObject.Find("Brake Zone 36");
        brakeZone[37]  = GameObject.Find("Brake Zone 37");
        brakeZone[38]  = GameObject.Find("Brake Zone 38");
        brakeZone[39]  = GameObject.Find("Brake Zone 39");
        brakeZone[40]  = GameObject.Find("Brake Zone 40");
        brakeZone[41]  = GameObject.Find("Brake Zone 41");
        brakeZone[42]  = GameObject.Find("Brake Zone 42");
        brakeZone[43]  = GameObject.Find("Brake Zone 43");
        brakeZone[44]  = GameObject.Find("Brake Zone 44");
        brakeZone[45]  = GameObject.Find("Brake Zone 45");
        brakeZone[46]  = GameObject.Find("Brake Zone 46");
        brakeZone[47]  = GameObject.Find("Brake Zone 47");
        brakeZone[48]  = GameObject.Find("Brake Zone 48");
        brakeZone[49]  = GameObject.Find("Brake Zone 49");
        brakeZone[50]  = GameObject.Find("Brake Zone 50");
        brakeZone[51]  = GameObject.Find("Brake Zone 51");
        brakeZone[52]  = GameObject.Find("Brake Zone 52");
        brakeZone[53]  = GameObject.Find("Brake Zone 53");
        brakeZone[54]  = GameObject.Find("Brake Zone 54");
        brakeZone[55]  = GameObject.Find("Brake Zone 55");
        brakeZone[56]  = GameObject.Find("Brake Zone 56");
        brakeZone[57]  = GameObject.Find("Brake Zone 57");
        brakeZone[58]  = GameObject.Find("Brake Zone 58");
        brakeZone[59]  = GameObject.Find("Brake Zone 59");
        brakeZone[60]  = GameObject.Find("Brake Zone 60");
        brakeZone[61]  = GameObject.Find("Brake Zone 61");
        brakeZone[62]  = GameObject.Find("Brake Zone 62");
        brakeZone[63]  = GameObject.Find("Brake Zone 63");
        brakeZone[64]  = GameObject.Find("Brake Zone 64");
        brakeZone[65]  = GameObject.Find("Brake Zone 65");
        brakeZone[66]  = GameObject.Find("Brake Zone 66");
        brakeZone[67]  = GameObject.Find("Brake Zone 67");
        brakeZone[68]  = GameObject.Find("Brake Zone 68");
        brakeZone[69]  = GameObject.Find("Brake Zone 69");
        brakeZone[70]  = GameObject.Find("Brake Zone 70");
        brakeZone[71]  = GameObject.Find("Brake Zone 71");
        brakeZone[72]  = GameObject.Find("Brake Zone 72");
        brakeZone[73]  = GameObject.Find("Brake Zone 73");
        brakeZone[74]  = GameObject.Find("Brake Zone 74");
        brakeZone[75]  = GameObject.Find("Brake Zone 75");
        brakeZone[76]  = GameObject.Find("Brake Zone 76");
        brakeZone[77]  = GameObject.Find("Brake Zone 77");
        brakeZone[78]  = GameObject.Find("Brake Zone 78");
        brakeZone[79]  = GameObject.Find("Brake Zone 79");
        brakeZone[80]  = GameObject.Find("Brake Zone 80");
        brakeZone[81]  = GameObject.Find("Brake Zone 81");
        brakeZone[82]  = GameObject.Find("Brake Zone 82");
        brakeZone[83]  = GameObject.Find("Brake Zone 83");
        brakeZone[84]  = GameObject.Find("Brake Zone 84");
        brakeZone[85]  = GameObject.Find("Brake Zone 85");
        brakeZone[86]  = GameObject.Find("Brake Zone 86");
        brakeZone[87]  = GameObject.Find("Brake Zone 87");
        brakeZone[88]  = GameObject.Find("Brake Zone 88");
        brakeZone[89]  = GameObject.Find("Brake Zone 89");
       brakeZone[90]  = GameObject.Find("Brake Zone 90");
        brakeZone[91]  = GameObject.Find("Brake Zone 91");
        brakeZone[92]  = GameObject.Find("Brake Zone 92");
        brakeZone[93]  = GameObject.Find("Brake Zone 93");
       brakeZone[94]  = GameObject.Find("Brake Zone 94");
        brakeZone[95]  = GameObject.Find("Brake Zone 95");
        brakeZone[96]  = GameObject.Find("Brake Zone 96");
        brakeZone[97]  = GameObject.Find("Brake Zone 97");
        brakeZone[98]  = GameObject.Find("Brake Zone 98");
        brakeZone[99]  = GameObject.Find("Brake Zone 99");
        brakeZone[100]  = GameObject.Find("Brake Zone 100");
        brakeZone[101]  = GameObject.Find("Brake Zone 101");
        brakeZone[102]  = GameObject.Find("Brake Zone 102");
       brakeZone[103]  = GameObject.Find("Brake Zone 103");
        brakeZone[104]  = GameObject.Find("Brake Zone 104");
       brakeZone[105]  = GameObject.Find("Brake Zone 105");
       brakeZone[106]  = GameObject.Find("Brake Zone 106");
        brakeZone[107]  = GameObject.Find("Brake Zone 107");
        brakeZone[108]  = GameObject.Find("Brake Zone 108");
       brakeZone[109]  = GameObject.Find("Brake Zone 109");
        brakeZone[110]  = GameObject.Find("Brake Zone 110");
        brakeZone[111]  = GameObject.Find("Brake Zone 111");
        brakeZone[112]  = GameObject.Find("Brake Zone 112");
        brakeZone[113]  = GameObject.Find("Brake Zone 113");
       brakeZone[114]  = GameObject.Find("Brake Zone 114");
        brakeZone[115]  = GameObject.Find("Brake Zone 115");
        brakeZone[116]  = GameObject.Find("Brake Zone 116");
        brakeZone[117]  = GameObject.Find("Brake Zone 117");
        brakeZone[118]  = GameObject.Find("Brake Zone 118");
        brakeZone[119]  = GameObject.Find("Brake Zone 119");
        brakeZone[120]  = GameObject.Find("Brake Zone 120");
        brakeZone[121]  = GameObject.Find("Brake Zone 121");
        brakeZone[122]  = GameObject.Find("Brake Zone 122");
        brakeZone[123]  = GameObject.Find("Brake Zone 123");
        brakeZone[124]  = GameObject.Find("Brake Zone 124");
        brakeZone[125]  = GameObject.Find("Brake Zone 125");
       brakeZone[126]  = GameObject.Find("Brake Zone 126");
       brakeZone[127]  = GameObject.Find("Brake Zone 127");
       brakeZone[128]  = GameObject.Find("Brake Zone 128");
       brakeZone[129]  = GameObject.Find("Brake Zone 129");
        brakeZone[130]  = GameObject.Find("Brake Zone 130");
        brakeZone[131]  = GameObject.Find("Brake Zone 131");
        brakeZone[132]  = GameObject.Find("Brake Zone 132");
        brakeZone[133]  = GameObject.Find("Brake Zone 133");
        brakeZone[134]  = GameObject.Find("Brake Zone 134");
        brakeZone[135]  = GameObject.Find("Brake Zone 135");
        brakeZone[136]  = GameObject.Find("Brake Zone 136");
        brakeZone[137]  = GameObject.Find("Brake Zone 137");
        brakeZone[138]  = GameObject.Find("Brake Zone 138");
        brakeZone[139]  = GameObject.Find("Brake Zone 139");
        brakeZone[140]  = GameObject.Find("Brake Zone 140");
        brakeZone[141]  = GameObject.Find("Brake Zone 141");
        brakeZone[142]  = GameObject.Find("Brake Zone 142");
        brakeZone[143]  = GameObject.Find("Brake Zone 143");
        brakeZone[144]  = GameObject.Find("Brake Zone 144");
        brakeZone[145]  = GameObject.Find("Brake Zone 145");
        brakeZone[146]  = GameObject.Find("Brake Zone 146");
        brakeZone[147]  = GameObject.Find("Brake Zone 147");
        brakeZone[148]  = GameObject.Find("Brake Zone 148");
        brakeZone[149]  = GameObject.Find("Brake Zone 149");
        // All brake zones go off, and the career blocks at the end of Awake turn on only those for
        // the chosen route.
        for(int i = 0; i < brakeZone.Length; i++) {
         brakeZone[i].SetActive(false);
        }
        
        // conditions needs at least five entries. Texts 0 to 3 are fixed labels hidden until Start
        // draws one, and text 4 is built at run time.
        for(int i = 0; i < 4; i++) {
         conditions[i].gameObject.SetActive(false);   
        }
        // Start appends the target car's name to this prefix for the fifth condition.
        conditions[4].text = "WIN ";
        conditions[4].gameObject.SetActive(false);
        // The goal's mesh stays invisible until Update sees both carS.raceOK and goalSetOK.
        goalM = goalO.GetComponent<MeshRenderer>();
        goalM.enabled = false;
        // StopSpawn is used by FixedUpdate to drop stop objects near the player.
        stopM = stopManager.GetComponent<StopSpawn>();
        // Waypoint containers all go off, and at most one comes back with a career block.
        for(int i = 0; i < wayPointC.Length; i++) {
            wayPointC[i].SetActive(false);
        }
        // All seventy names must match active objects in the scene. The loop below hides every one
        // before the career blocks pick five.
        aiCar[0]  = GameObject.Find("Rory Maugham");
        aiCar[1]  = GameObject.Find("Amos Rooke");
        aiCar[2]  = GameObject.Find("Hamlet Mirren");
        aiCar[3]  = GameObject.Find("Benedict Firman");
        aiCar[4]  = GameObject.Find("Lennox Marsh");
        aiCar[5]  = GameObject.Find("Johnny Heaviside");
        aiCar[6]  = GameObject.Find("Clint Forster");
        aiCar[7]  = GameObject.Find("Chaz Quinn");
        aiCar[8]  = GameObject.Find("Craig Woodgate");
        aiCar[9]  = GameObject.Find("Marmaduke Dowell");
        aiCar[10] = GameObject.Find("Johnie McKinlay");
        aiCar[11] = GameObject.Find("Clark Lear");
        aiCar[12] = GameObject.Find("Elmer Neeson");
        aiCar[13] = GameObject.Find("Osmand Boon");
        aiCar[14] = GameObject.Find("Tibbald MacFarren");
        aiCar[15] = GameObject.Find("Aaron Donohoe");
        aiCar[16] = GameObject.Find("Clint Wulfstan");
        aiCar[17] = GameObject.Find("Sim Carlye");
        aiCar[18] = GameObject.Find("Jo Finley");
        aiCar[19] = GameObject.Find("Meredith Claxton");
        aiCar[20] = GameObject.Find("Richard Knox");
        aiCar[21] = GameObject.Find("Isaac Clennell");
        aiCar[22] = GameObject.Find("Calvin Rickenbacker");
        aiCar[23] = GameObject.Find("Rick Plant");
        aiCar[24] = GameObject.Find("Kimberly Bacon");
        aiCar[25] = GameObject.Find("Aeneas Boden");
        aiCar[26] = GameObject.Find("Conan Gruber");
        aiCar[27] = GameObject.Find("Brian Sennett");
        aiCar[28] = GameObject.Find("Bobby Florio");
        aiCar[29] = GameObject.Find("Andreas LeFanu");
        aiCar[30] = GameObject.Find("Gabriel Searle");
        aiCar[31] = GameObject.Find("Ishmael Carrick");
        aiCar[32] = GameObject.Find("Barnie Kelly");
        aiCar[33] = GameObject.Find("Bruno Buller");
        aiCar[34] = GameObject.Find("Ivor Presley");
        aiCar[35] = GameObject.Find("Ahab Lanfrnc");
        aiCar[36] = GameObject.Find("Jody Croson");
        aiCar[37] = GameObject.Find("Chris McCartney");
        aiCar[38] = GameObject.Find("Hugo Rance");
        aiCar[39] = GameObject.Find("Bobbie Avery");
        aiCar[40] = GameObject.Find("Archibald Broad");
        aiCar[41] = GameObject.Find("Tommy Sorby");
        aiCar[42] = GameObject.Find("Watkin Lescott");
        aiCar[43] = GameObject.Find("Emmanuel Sabine");
        aiCar[44] = GameObject.Find("Stanley Redgrave");
        aiCar[45] = GameObject.Find("Vinny Miller");
        aiCar[46] = GameObject.Find("Harvey Humphreys");
        aiCar[47] = GameObject.Find("Ham McCormack");
        aiCar[48] = GameObject.Find("Adam Olyphant");
        aiCar[49] = GameObject.Find("Talcott Khan");
        aiCar[50] = GameObject.Find("Bar Leveridge");
        aiCar[51] = GameObject.Find("Wyatt Hall");
        aiCar[52] = GameObject.Find("Aladdin Townsend");
        aiCar[53] = GameObject.Find("Malachi McNamara");
        aiCar[54] = GameObject.Find("Mathias Coward");
        aiCar[55] = GameObject.Find("Izaac Airy");
        aiCar[56] = GameObject.Find("Alf McDowell");
        aiCar[57] = GameObject.Find("Stacy Mason");
        aiCar[58] = GameObject.Find("Aldous Bousfield");
        aiCar[59] = GameObject.Find("Vitali Hakes");
        aiCar[60] = GameObject.Find("Basil Endore");
        aiCar[61] = GameObject.Find("Boniface Boulding");
        aiCar[62] = GameObject.Find("Piers Allport");
        aiCar[63] = GameObject.Find("Levin Fowler");
        aiCar[64] = GameObject.Find("Florence Wyld");
        aiCar[65] = GameObject.Find("Chaz Dixon");
        aiCar[66] = GameObject.Find("Jem Bettany");
        aiCar[67] = GameObject.Find("Elmer Shelley");
        aiCar[68] = GameObject.Find("Stanley Titchmarsh");
        aiCar[69] = GameObject.Find("Rory Cowley");
        // Hiding every AI car here means that outside career mode no AI car remains active.
        for(int i = 0; i < aiCar.Length; i++) {
         aiCar[i].SetActive(false);
        }
        // Finds the five player cars by the tags Player1 to Player5 while all are active, then
        // hides them all so that only the chosen one is enabled again below.
        car1 = GameObject.FindGameObjectWithTag("Player1");
        car2 = GameObject.FindGameObjectWithTag("Player2");
        car3 = GameObject.FindGameObjectWithTag("Player3");
        car4 = GameObject.FindGameObjectWithTag("Player4");
        car5 = GameObject.FindGameObjectWithTag("Player5");
        // Hiding all five before choosing matters for the tag search further down, which picks the
        // first active tagged car as the player.
        car1.SetActive(false);
        car2.SetActive(false);
        car3.SetActive(false);
        car4.SetActive(false);
        car5.SetActive(false);
        skyboxG = GameObject.Find("SkyBox");
        skyboxS = skyboxG.GetComponent<SkyBox>();
        fastestText.gameObject.SetActive(false);
        for(int i = 0; i < resultText.Length; i++) {
            resultText[i].gameObject.SetActive(false);
        }
        for(int i = 0; i < highResultText.Length; i++) {
            highResultText[i].gameObject.SetActive(false);
        }
        for(int i = 0; i < positionText.Length; i++) {
            positionText[i].gameObject.SetActive(false);
        }

        // Career mode (getA 1) takes the car from CareerMode.getC(), and other modes take it from
        // Select.getC(). Values 0 to 4 map to car1 to car5. Any other value leaves every car
        // hidden, so player stays null and the GetComponent calls below throw.
        if(ModeSelect.getA() == 1) {
            currentCar = CareerMode.getC();
            Debug.Log("CURRENTCAR:"+currentCar);
            // Each branch enables exactly one car. For example, 2 turns on car3 and leaves the
            // other four off.
            if(currentCar == 0) {
                car1.SetActive(true);
                car2.SetActive(false);
                car3.SetActive(false);
                car4.SetActive(false);
                car5.SetActive(false);
            }
            if(currentCar == 1) {
                car1.SetActive(false);
                car2.SetActive(true);
                car3.SetActive(false);
                car4.SetActive(false);
                car5.SetActive(false);
            }
            if(currentCar == 2) {
                car1.SetActive(false);
                car2.SetActive(false);
                car3.SetActive(true);
                car4.SetActive(false);
                car5.SetActive(false);
            }
            if(currentCar == 3) {
                car1.SetActive(false);
                car2.SetActive(false);
                car3.SetActive(false);
                car4.SetActive(true);
                car5.SetActive(false);
            }
            if(currentCar == 4) {
                car1.SetActive(false);
                car2.SetActive(false);
                car3.SetActive(false);
                car4.SetActive(false);
                car5.SetActive(true);
            }  
        }
        else {
            // Same 0 to 4 mapping as the career branch, read from the selection screen instead.
            carNow = Select.getC();
            if(carNow == 0) {
                car1.SetActive(true);
                car2.SetActive(false);
                car3.SetActive(false);
                car4.SetActive(false);
                car5.SetActive(false);
            }
            if(carNow == 1) {
                car1.SetActive(false);
                car2.SetActive(true);
                car3.SetActive(false);
                car4.SetActive(false);
                car5.SetActive(false);
            }
            if(carNow == 2) {
                car1.SetActive(false);
                car2.SetActive(false);
                car3.SetActive(true);
                car4.SetActive(false);
                car5.SetActive(false);
            }
            if(carNow == 3) {
                car1.SetActive(false);
                car2.SetActive(false);
                car3.SetActive(false);
                car4.SetActive(true);
                car5.SetActive(false);
            }
            if(carNow == 4) {
                car1.SetActive(false);
                car2.SetActive(false);
                car3.SetActive(false);
                car4.SetActive(false);
                car5.SetActive(true);
            }  
        }
        
        // With no saved key, carPoint starts at 0. GameOver adds score to it and writes it back.
        if(PlayerPrefs.HasKey("CarPoint")) {
            carPoint = PlayerPrefs.GetInt("CarPoint");
        }
        else {
            carPoint = 0;
        }

        // highScore is loaded here.
        if(PlayerPrefs.HasKey("HighScore")) {
            highScore = PlayerPrefs.GetInt("HighScore");
        }
        else {
            highScore = 0;
        }
        

        // Slots with no saved best time get 599940, so the first finished run in mode 0 will be
        // lower and replace it. Shown by GameOver, 599940 / 60 = 9999 minutes and 599940 % 60 = 0
        // seconds, which formats as "9999:00".
        if(PlayerPrefs.HasKey("Fastest1")) {
            raceHightResult[0] = PlayerPrefs.GetFloat("Fastest1");
        }
        else {
            raceHightResult[0] = 599940f;
        }
        if(PlayerPrefs.HasKey("Fastest2")) {
            raceHightResult[1] = PlayerPrefs.GetFloat("Fastest2");
        }
        else {
            raceHightResult[1] = 599940f;
        }
        if(PlayerPrefs.HasKey("Fastest3")) {
            raceHightResult[2] = PlayerPrefs.GetFloat("Fastest3");
        }
        else {
            raceHightResult[2] = 599940f;
        }
        if(PlayerPrefs.HasKey("Fastest4")) {
            raceHightResult[3] = PlayerPrefs.GetFloat("Fastest4");
        }
        else {
            raceHightResult[3] = 599940f;
        }
        if(PlayerPrefs.HasKey("Fastest5")) {
            raceHightResult[4] = PlayerPrefs.GetFloat("Fastest5");
        }
        else {
            raceHightResult[4] = 599940f;
        }
        if(PlayerPrefs.HasKey("Fastest6")) {
            raceHightResult[5] = PlayerPrefs.GetFloat("Fastest6");
        }
        else {
            raceHightResult[5] = 599940f;
        }
        if(PlayerPrefs.HasKey("Fastest7")) {
            raceHightResult[6] = PlayerPrefs.GetFloat("Fastest7");
        }
        else {
            raceHightResult[6] = 599940f;
        }
        if(PlayerPrefs.HasKey("Fastest8")) {
            raceHightResult[7] = PlayerPrefs.GetFloat("Fastest8");
        }
        else {
            raceHightResult[7] = 599940f;
        }
        if(PlayerPrefs.HasKey("Fastest9")) {
            raceHightResult[8] = PlayerPrefs.GetFloat("Fastest9");
        }
        else {
            raceHightResult[8] = 599940f;
        }
        if(PlayerPrefs.HasKey("Fastest10")) {
            raceHightResult[9] = PlayerPrefs.GetFloat("Fastest10");
        }
        else {
            raceHightResult[9] = 599940f;
        }
        if(PlayerPrefs.HasKey("Fastest11")) {
            raceHightResult[10] = PlayerPrefs.GetFloat("Fastest11");
        }
        else {
            raceHightResult[10] = 599940f;
        }
        if(PlayerPrefs.HasKey("Fastest12")) {
            raceHightResult[11] = PlayerPrefs.GetFloat("Fastest12");
        }
        else {
            raceHightResult[11] = 599940f;
        }
        if(PlayerPrefs.HasKey("Fastest13")) {
            raceHightResult[12] = PlayerPrefs.GetFloat("Fastest13");
        }
        else {
            raceHightResult[12] = 599940f;
        }
        if(PlayerPrefs.HasKey("Fastest14")) {
            raceHightResult[13] = PlayerPrefs.GetFloat("Fastest14");
        }
        else {
            raceHightResult[13] = 599940f;
        }
        

        // Both walls start down, and the direction block below raises wall[0] for forward or
        // wall[1] for reversed. Wall1Vanish, Wall2Vanish, Wall1On and Wall2On toggle them later.
        wall[0].SetActive(false);
        wall[1].SetActive(false);
        // The TornadoSpawn component is kept so that Update can disable it after a game over.
        tornadoField = GameObject.Find("TornadoField");
        tornadoS = tornadoField.GetComponent<TornadoSpawn>();
        // The seven road sets are found while active and then hidden, and the course block below
        // enables one. Goal and GameOver later find the course by testing which of them is
        // activeSelf.
        roads = GameObject.Find("Roads");
        roads.SetActive(false);
        roads2 = GameObject.Find("Roads2");
        roads2.SetActive(false);
        roads3 = GameObject.Find("Roads3");
        roads3.SetActive(false);
        roads4 = GameObject.Find("Roads4");
        roads4.SetActive(false);
        roads5 = GameObject.Find("Roads5");
        roads5.SetActive(false);
        roads6 = GameObject.Find("Roads6");
        roads6.SetActive(false);
        roads7 = GameObject.Find("Roads7");
        roads7.SetActive(false);
        // The directional light is rotated in Start for some skybox values. The crate, meteor and
        // tornado spawners found here are the ones Update disables on game over.
        directionalL = GameObject.Find("Directional Light");
        crateO = GameObject.Find("CrateField");
        crateS = crateO.GetComponent<CrateSpawn>();
        meteorField = GameObject.Find("MeteorField");
        meteorS = meteorField.GetComponent<MeteorSpawn>();
        meteorSound = meteorField.GetComponent<AudioSource>();
        // The loop runs to badEndPictures.Length but also indexes the normal and good arrays, so
        // each of those needs at least as many entries. Update's slideshow also reads index 2 of
        // each.
        badEndBgm.SetActive(false);
        for(int i = 0; i < badEndPictures.Length; i++) {
            badEndPictures[i].SetActive(false);
            normalEnd1Pictures[i].SetActive(false);
            normalEnd2Pictures[i].SetActive(false);
            goodEndPictures[i].SetActive(false);
        }
        // The four unlock pictures stay hidden until GameOver shows the one for the car point tier
        // reached.
        secondCar.SetActive(false);
        thirdCar.SetActive(false);
        fourthCar.SetActive(false);
        fifthCar.SetActive(false);
        // The text is filled here without a colon and hidden. GameOver rewrites it as "CAR POINT:"
        // plus the new total before showing it.
        carPointText.GetComponent<TextMeshProUGUI>().text = "CAR POINT"+ carPoint;
        carPointText.SetActive(false);
        gameOverText.SetActive(false);
        // Only the selected car is active now, so the first tag that returns an object is the
        // player. For example, selecting car3 makes the Player1 and Player2 searches return null
        // and the Player3 search succeed.
        player = GameObject.FindGameObjectWithTag("Player1");
        if(player != null) {
            // Player1's ghost child sits at Car/CarGhost, while the other four cars keep it one
            // level deeper at CarA/Car/CarGhost. If the child is missing, Find returns null and
            // .gameObject throws.
            carGhost = player.transform.Find("Car/CarGhost").gameObject;
        }
        if(player == null) {
            player = GameObject.FindGameObjectWithTag("Player2");
            if(player != null) {
                carGhost = player.transform.Find("CarA/Car/CarGhost").gameObject;
            }
        }
        if(player == null) {
            player = GameObject.FindGameObjectWithTag("Player3");
            
            if(player != null) {
                carGhost = player.transform.Find("CarA/Car/CarGhost").gameObject;
            }
        }
        
        if(player == null) {
            player = GameObject.FindGameObjectWithTag("Player4");
            if(player != null) {
                carGhost = player.transform.Find("CarA/Car/CarGhost").gameObject;
            }
        }
        if(player == null) {
            player = GameObject.FindGameObjectWithTag("Player5");
            if(player != null) {
                carGhost = player.transform.Find("CarA/Car/CarGhost").gameObject;
            }
        }
        // Two components are read from the player. CarSoundControl supplies raceOK, speed and the
        // checkpoint flags, and RCC_CarControllerV3 supplies the speed that opens the race.
        carS = player.GetComponent<CarSoundControl>();
        carControlSet = player.GetComponent<RCC_CarControllerV3>();
        // Only logs. The GetComponent call after this needs carGhost to be set.
        if(carGhost != null) {
            Debug.Log("GHOSTFIND!!");
        }
        // Career mode (1) turns ghost playback off and mode 0 turns it on. Any other mode value
        // leaves the Ghost component in its scene state.
        carG = carGhost.GetComponent<Ghost>();
        int mode = ModeSelect.getA();
        if(mode == 1) {
            carG.enabled = false;
        }
        if(mode == 0) {
           Debug.Log("GHOSTON");
           carG.enabled = true;
        }
        // The mouse cursor is hidden for the race.
        Cursor.visible = false;
        // Mode 1 reads the direction from CareerMode; other modes read it from Select. A direction
        // of 1 turns the car 180° and raises wall[1]; otherwise wall[0] goes up and carAngle stays
        // false.
        if(ModeSelect.getA() == 1) {
            // carDirection is stored only in this branch. In the else branch it keeps its default
            // 0, which makes every career block below take its else path.
            carDirection = CareerMode.getB();
            if(carDirection == 0) {
                // A zero rotation leaves the heading as placed. Rotate turns about the car's local
                // axes, so 180 in the other branch reverses the car from its placed heading.
                player.transform.Rotate(0.0f,0.0f,0.0f);
                carAngle = false;
                wall[0].SetActive(true);   

            }
            else {
                // Reversing the car goes with wall[1]. CarAngle reports this to other objects and
                // Goal uses it to pick the odd slot.
                player.transform.Rotate(0.0f,180.0f,0.0f);
                carAngle = true;
                wall[1].SetActive(true);
            }
        }
        else {
            if(Select.getA() == 1) {
                player.transform.Rotate(0.0f,180.0f,0.0f);
                carAngle = true;
                wall[1].SetActive(true);
            }
            else {
                player.transform.Rotate(0.0f,0.0f,0.0f);
                carAngle = false;
                wall[0].SetActive(true);
            }
        }
        // Career mode reads the course from CareerMode.getA() into stageNow. Each index 0 to 6
        // enables one road set and sets maxTime and timeRemain to the same full value, which Start
        // then replaces with 1700.
        if(ModeSelect.getA() == 1) {
            rankMaster.SetActive(true);
            stageNow = CareerMode.getA();
            // Course 0 turns on roads only. The else-if chain means an index above 6 leaves every
            // road set hidden.
            if(stageNow == 0) {
                roads.SetActive(true);
                roads2.SetActive(false);
                roads3.SetActive(false);
                roads4.SetActive(false);
                roads5.SetActive(false);
                roads6.SetActive(false);
                roads7.SetActive(false);
                // Awake's full time for this course. Goal refills timeRemain to this same value on
                // a finish here.
                maxTime = 2300;
                timeRemain = 2300;
            }
            else if(stageNow == 1)
            {
                roads.SetActive(false);
                roads2.SetActive(true);
                roads3.SetActive(false);
                roads4.SetActive(false);
                roads5.SetActive(false);
                roads6.SetActive(false);
                roads7.SetActive(false);
                maxTime = 2000;
                timeRemain = 2000;
            }
            else if(stageNow == 2)
            {
                roads.SetActive(false);
                roads2.SetActive(false);
                roads3.SetActive(true);
                roads4.SetActive(false);
                roads5.SetActive(false);
                roads6.SetActive(false);
                roads7.SetActive(false);
                maxTime = 1500;
                timeRemain = 1500;
            }
            else if(stageNow == 3)
            {
                roads.SetActive(false);
                roads2.SetActive(false);
                roads3.SetActive(false);
                roads4.SetActive(true);
                roads5.SetActive(false);
                roads6.SetActive(false);
                roads7.SetActive(false);
                maxTime = 1700;
                timeRemain = 1700;
            }
            else if(stageNow == 4)
            {
                roads.SetActive(false);
                roads2.SetActive(false);
                roads3.SetActive(false);
                roads4.SetActive(false);
                roads5.SetActive(true);
                roads6.SetActive(false);
                roads7.SetActive(false);
                maxTime = 1200;
                timeRemain = 1200;
            }
            else if(stageNow == 5)
            {
                roads.SetActive(false);
                roads2.SetActive(false);
                roads3.SetActive(false);
                roads4.SetActive(false);
                roads5.SetActive(false);
                roads6.SetActive(true);
                roads7.SetActive(false);
                maxTime = 1450;
                timeRemain = 1450;
            }
            else if(stageNow == 6)
            {
                roads.SetActive(false);
                roads2.SetActive(false);
                roads3.SetActive(false);
                roads4.SetActive(false);
                roads5.SetActive(false);
                roads6.SetActive(false);
                roads7.SetActive(true);
                maxTime = 1700;
                timeRemain = 1700;
            }    
        }
        else {
            // Outside career mode, the rank display and the RankManager component are both off,
            // which is why Goal checks mode before showing placings.
            rankMaster.SetActive(false);
            rankM.enabled = false;
            // Non-career course from Select.getB(), using the same seven-way table. A value
            // outside 0 to 6 matches no branch, so maxTime and timeRemain stay 0 and the first
            // Update call triggers GameOver.
            int course = Select.getB();
            // In each branch the full time is also the value that Goal restores.
            if(course == 0) {
                roads.SetActive(true);
                roads2.SetActive(false);
                roads3.SetActive(false);
                roads4.SetActive(false);
                roads5.SetActive(false);
                roads6.SetActive(false);
                roads7.SetActive(false);
                maxTime = 2300;
                timeRemain = 2300;
            }
            if(course == 1) {
                roads.SetActive(false);
                roads2.SetActive(true);
                roads3.SetActive(false);
                roads4.SetActive(false);
                roads5.SetActive(false);
                roads6.SetActive(false);
                roads7.SetActive(false);
                maxTime = 2000;
                timeRemain = 2000;
            }
            if(course == 2) {
                roads.SetActive(false);
                roads2.SetActive(false);
                roads3.SetActive(true);
                roads4.SetActive(false);
                roads5.SetActive(false);
                roads6.SetActive(false);
                roads7.SetActive(false);
                maxTime = 1500;
                timeRemain = 1500;
            }
            if(course == 3) {
                roads.SetActive(false);
                roads2.SetActive(false);
                roads3.SetActive(false);
                roads4.SetActive(true);
                roads5.SetActive(false);
                roads6.SetActive(false);
                roads7.SetActive(false);
                maxTime = 1700;
                timeRemain = 1700;
            }  
            if(course == 4) {
                roads.SetActive(false);
                roads2.SetActive(false);
                roads3.SetActive(false);
                roads4.SetActive(false);
                roads5.SetActive(true);
                roads6.SetActive(false);
                roads7.SetActive(false);
                maxTime = 1200;
                timeRemain = 1200;
            }     
            if(course == 5) {
                roads.SetActive(false);
                roads2.SetActive(false);
                roads3.SetActive(false);
                roads4.SetActive(false);
                roads5.SetActive(false);
                roads6.SetActive(true);
                roads7.SetActive(false);
                maxTime = 1450;
                timeRemain = 1450;
            }  
            if(course == 6) {
                roads.SetActive(false);
                roads2.SetActive(false);
                roads3.SetActive(false);
                roads4.SetActive(false);
                roads5.SetActive(false);
                roads6.SetActive(false);
                roads7.SetActive(true);
                maxTime = 1700;
                timeRemain = 1700;
            }    
        }
        // Each of the fourteen blocks below needs career mode plus one course and one direction.
        // The matching block enables its brake zones, one waypoint container, three plus two AI
        // cars and one wayP, and fills currentAICar. A block that does not match hides only its
        // own five cars, and the matching block hides all the others, so only its five stay on.
        int kikaku = ModeSelect.getA();
        // Course 0 forward: brake zones 0, 1, 2, 39, 42, 44, 46 and 48, waypoint container 0, AI
        // cars 0 to 2 and 42 to 43, and wayP 0.
        if(kikaku == 1 && stageNow == 0 && carDirection == 0) {
            brakeZone[0].SetActive(true); 
            
            brakeZone[1].SetActive(true); 
            
            brakeZone[2].SetActive(true); 
            
         brakeZone[39].SetActive(true); 
            
         brakeZone[42].SetActive(true); 
            
         brakeZone[44].SetActive(true); 
            
         brakeZone[46].SetActive(true); 
            
         brakeZone[48].SetActive(true); 
     
        // Exactly one waypoint container is left on, and the other thirteen are set off explicitly
        // even though Awake already hid them.
        wayPointC[0].SetActive(true); 
        wayPointC[1].SetActive(false); 
        wayPointC[2].SetActive(false); 
     
        wayPointC[3].SetActive(false); 
        wayPointC[4].SetActive(false); 
     
        wayPointC[5].SetActive(false); 
     
        wayPointC[6].SetActive(false); 
       wayPointC[7].SetActive(false); 
       wayPointC[8].SetActive(false); 
     
        wayPointC[9].SetActive(false); 
        wayPointC[10].SetActive(false); 
     
        wayPointC[11].SetActive(false); 
       wayPointC[12].SetActive(false); 
       wayPointC[13].SetActive(false); 
        // The loops around these calls hide every other index so that only this block's five cars
        // stay active.
        aiCar[0].SetActive(true); 
        aiCar[1].SetActive(true); 
        aiCar[2].SetActive(true); 
        // Indices 3 to 41 are the first groups of the other thirteen routes.
        for(int i = 3; i < 42; i++) {
         aiCar[i].SetActive(false); 
        }
        aiCar[42].SetActive(true); 
        aiCar[43].SetActive(true); 
        for(int i = 44; i < aiCar.Length; i++) {
         aiCar[i].SetActive(false);
        }
        // Index 2 * 0 + 0 for this route.
        wayP[0].SetActive(true);
        {
         // The order here is the order Start's random index draws from for the fifth condition.
         currentAICar[0] = aiCar[0];
         currentAICar[1] = aiCar[1]; 
         currentAICar[2] = aiCar[2]; 
     
         currentAICar[3] = aiCar[42]; 
     
         currentAICar[4] = aiCar[43]; 
        }
        }
        else {
            // Not course 0 forward, so this block's own five cars are switched off.
            aiCar[0].SetActive(false); 
            aiCar[1].SetActive(false); 
            aiCar[2].SetActive(false); 
        aiCar[42].SetActive(false); 
     
        aiCar[43].SetActive(false);
        }
        // Course 0 reversed: brake zones 3, 38, 40, 41, 43, 45, 47 and 49, waypoint container 1,
        // AI cars 3 to 5 and 44 to 45, and wayP 1.
        if(kikaku == 1 && stageNow == 0 && carDirection == 1) {
        brakeZone[3].SetActive(true); 
     
        brakeZone[38].SetActive(true); 
     
        brakeZone[40].SetActive(true); 
     
        brakeZone[41].SetActive(true); 
     
        brakeZone[43].SetActive(true); 
     
        brakeZone[45].SetActive(true); 
     
        brakeZone[47].SetActive(true); 
     
        brakeZone[49].SetActive(true); 
     
        wayPointC[0].SetActive(false); 
        wayPointC[1].SetActive(true); 
        wayPointC[2].SetActive(false); 
     
        wayPointC[3].SetActive(false); 
        wayPointC[4].SetActive(false); 
     
        wayPointC[5].SetActive(false); 
     
        wayPointC[6].SetActive(false); 
       wayPointC[7].SetActive(false); 
       wayPointC[8].SetActive(false); 
     
        wayPointC[9].SetActive(false); 
        wayPointC[10].SetActive(false); 
     
        wayPointC[11].SetActive(false); 
       wayPointC[12].SetActive(false); 
       wayPointC[13].SetActive(false); 
        // The hiding runs again before and after this block's cars, which clears anything an
        // earlier block could have left on.
        for(int i = 0; i < 3; i++) {
         aiCar[i].SetActive(false); 
        }
        aiCar[3].SetActive(true); 
        aiCar[4].SetActive(true); 
        aiCar[5].SetActive(true); 
        for(int i = 6; i < 44; i++) {
         aiCar[i].SetActive(false);
        }
        aiCar[44].SetActive(true); 
        aiCar[45].SetActive(true);
        for(int i = 46; i < aiCar.Length; i++) {
         aiCar[i].SetActive(false); 
        } 
        // Index 2 * 0 + 1.
        wayP[1].SetActive(true);
           {
         currentAICar[0] = aiCar[3];
         currentAICar[1] = aiCar[4]; 
         currentAICar[2] = aiCar[5]; 
         currentAICar[3] = aiCar[44]; 
         currentAICar[4] = aiCar[45];
           }
        
        }
        else { 
            aiCar[3].SetActive(false); 
            aiCar[4].SetActive(false); 
            aiCar[5].SetActive(false); 
            aiCar[44].SetActive(false); 
            aiCar[45].SetActive(false);
        }
        // Course 1 forward: brake zones 4, 5, 21, 22, 50, 53, 56, 59, 115 and 143, waypoint
        // container 2, AI cars 6 to 8 and 46 to 47, and wayP 2.
        if(kikaku == 1 && stageNow == 1 && carDirection == 0) {
         brakeZone[4].SetActive(true); 
     
        brakeZone[5].SetActive(true); 
     
         brakeZone[21].SetActive(true); 
     
         brakeZone[22].SetActive(true); 
        brakeZone[50].SetActive(true); 
     
        brakeZone[53].SetActive(true); 
     
        brakeZone[56].SetActive(true); 
     
        brakeZone[59].SetActive(true); 
     
         // Zone 115 is also used by the reversed run of this course.
         brakeZone[115].SetActive(true);
         brakeZone[143].SetActive(true); 
     
        wayPointC[0].SetActive(false); 
        wayPointC[1].SetActive(false); 
        wayPointC[2].SetActive(true); 
     
        wayPointC[3].SetActive(false); 
        wayPointC[4].SetActive(false); 
     
        wayPointC[5].SetActive(false); 
     
        wayPointC[6].SetActive(false); 
       wayPointC[7].SetActive(false); 
       wayPointC[8].SetActive(false); 
     
        wayPointC[9].SetActive(false); 
        wayPointC[10].SetActive(false); 
     
        wayPointC[11].SetActive(false); 
       wayPointC[12].SetActive(false); 
       wayPointC[13].SetActive(false);
        for(int i = 0; i < 6; i++) {
            aiCar[i].SetActive(false);
        }
        aiCar[6].SetActive(true);
        aiCar[7].SetActive(true);
        aiCar[8].SetActive(true);
        for(int i = 9; i < 46; i++){
            aiCar[i].SetActive(false);
        }
        aiCar[46].SetActive(true);
        aiCar[47].SetActive(true);
        for(int i = 48; i < aiCar.Length; i++) {
            aiCar[i].SetActive(false);
        }
        {
            currentAICar[0] = aiCar[6];
            currentAICar[1] = aiCar[7];
            currentAICar[2] = aiCar[8];
            currentAICar[3] = aiCar[46];
            currentAICar[4] = aiCar[47];
        } 
        wayP[2].SetActive(true);
        }
        else {
            aiCar[6].SetActive(false);
            aiCar[7].SetActive(false);
            aiCar[8].SetActive(false);
            aiCar[46].SetActive(false);
            aiCar[47].SetActive(false);
        }
        // Course 1 reversed: brake zones 23, 51, 54, 55, 57, 58, 60, 115, 116 and 148, waypoint
        // container 3, AI cars 9 to 11 and 48 to 49, and wayP 3.
        if(kikaku == 1 && stageNow == 1 && carDirection == 1) {
        brakeZone[23].SetActive(true);
     
         brakeZone[51].SetActive(true); 
     
        brakeZone[54].SetActive(true); 
     
         brakeZone[55].SetActive(true); 
     
        brakeZone[57].SetActive(true); 
     
         brakeZone[58].SetActive(true); 
     
        brakeZone[60].SetActive(true); 
     
         brakeZone[115].SetActive(true); 
     
        brakeZone[116].SetActive(true); 
         brakeZone[148].SetActive(true); 
     
        wayPointC[0].SetActive(false); 
        wayPointC[1].SetActive(false); 
        wayPointC[2].SetActive(false); 
     
        wayPointC[3].SetActive(true); 
        wayPointC[4].SetActive(false); 
     
        wayPointC[5].SetActive(false); 
     
        wayPointC[6].SetActive(false); 
       wayPointC[7].SetActive(false); 
       wayPointC[8].SetActive(false); 
     
        wayPointC[9].SetActive(false); 
        wayPointC[10].SetActive(false); 
     
        wayPointC[11].SetActive(false); 
       wayPointC[12].SetActive(false); 
       wayPointC[13].SetActive(false);
        for(int i = 0; i < 9; i++) {
            aiCar[i].SetActive(false);
        }
        aiCar[9].SetActive(true);
        aiCar[10].SetActive(true);
        aiCar[11].SetActive(true);
        for(int i = 12; i < 48; i++){
            aiCar[i].SetActive(false);
        }
        aiCar[48].SetActive(true);
        aiCar[49].SetActive(true);
        for(int i = 50; i < aiCar.Length; i++) {
            aiCar[i].SetActive(false);
        }
        {
            currentAICar[0] = aiCar[9];
            currentAICar[1] = aiCar[10];
            currentAICar[2] = aiCar[11];
            currentAICar[3] = aiCar[48];
            currentAICar[4] = aiCar[49];
        } 
        wayP[3].SetActive(true);
        }
        else {
            aiCar[9].SetActive(false);
            aiCar[10].SetActive(false);
            aiCar[11].SetActive(false);
            aiCar[48].SetActive(false);
            aiCar[49].SetActive(false);
        }
        // Course 4 forward: brake zones 7, 18, 20, 25, 104 to 109, 130 and 132, waypoint container
        // 4, AI cars 12 to 14 and 58 to 59, and wayP 8. This block sits ahead of courses 2 and 3
        // in the order, which is why its container and first car group come next.
        if(kikaku == 1 && stageNow == 4 && carDirection == 0) {
        brakeZone[7].SetActive(true); 
     
        brakeZone[18].SetActive(true); 
     
        brakeZone[20].SetActive(true); 
     
        brakeZone[25].SetActive(true); 
     
        brakeZone[104].SetActive(true); 
     
        brakeZone[105].SetActive(true); 
     
        brakeZone[106].SetActive(true); 
     
        brakeZone[107].SetActive(true); 
     
        brakeZone[108].SetActive(true); 
     
         brakeZone[109].SetActive(true); 
     
        brakeZone[130].SetActive(true); 
     
        brakeZone[132].SetActive(true); 
     
        wayPointC[0].SetActive(false); 
        wayPointC[1].SetActive(false); 
        wayPointC[2].SetActive(false); 
     
        wayPointC[3].SetActive(false); 
        wayPointC[4].SetActive(true); 
     
        wayPointC[5].SetActive(false); 
     
        wayPointC[6].SetActive(false); 
       wayPointC[7].SetActive(false); 
       wayPointC[8].SetActive(false); 
     
        wayPointC[9].SetActive(false); 
        wayPointC[10].SetActive(false); 
     
        wayPointC[11].SetActive(false); 
       wayPointC[12].SetActive(false); 
       wayPointC[13].SetActive(false);
        for(int i = 0; i < 12; i++) {
            aiCar[i].SetActive(false);
        }
        aiCar[12].SetActive(true);
        aiCar[13].SetActive(true);
        aiCar[14].SetActive(true);
        for(int i = 15; i < 58; i++){
            aiCar[i].SetActive(false);
        }
        aiCar[58].SetActive(true);
        aiCar[59].SetActive(true);
        for(int i = 60; i < aiCar.Length; i++) {
            aiCar[i].SetActive(false);
        }
        {
            currentAICar[0] = aiCar[12];
            currentAICar[1] = aiCar[13];
            currentAICar[2] = aiCar[14];
            currentAICar[3] = aiCar[58];
            currentAICar[4] = aiCar[59];
        } 
        wayP[8].SetActive(true);
        }
        else {
            aiCar[12].SetActive(false);
            aiCar[13].SetActive(false);
            aiCar[14].SetActive(false);
            aiCar[58].SetActive(false);
            aiCar[59].SetActive(false);
        }
        // Course 4 reversed: brake zones 6, 8, 13, 16, 18, 19, 83, 104, 107, 108, 131 and 147,
        // waypoint container 5, AI cars 15 to 17 and 60 to 61, and wayP 9.
        if(kikaku == 1 && stageNow == 4 && carDirection == 1) {
        brakeZone[6].SetActive(true);
     
        brakeZone[8].SetActive(true); 
     
        brakeZone[13].SetActive(true); 
     
        brakeZone[16].SetActive(true); 
     
         brakeZone[18].SetActive(true); 
     
        brakeZone[19].SetActive(true); 
     
        brakeZone[83].SetActive(true); 
     
        brakeZone[104].SetActive(true); 
     
        brakeZone[107].SetActive(true); 
     
         brakeZone[108].SetActive(true); 
     
        brakeZone[131].SetActive(true); 
     
        brakeZone[147].SetActive(true); 
     
        wayPointC[0].SetActive(false); 
        wayPointC[1].SetActive(false); 
        wayPointC[2].SetActive(false); 
     
        wayPointC[3].SetActive(false); 
        wayPointC[4].SetActive(false); 
     
        wayPointC[5].SetActive(true); 
     
        wayPointC[6].SetActive(false); 
       wayPointC[7].SetActive(false); 
       wayPointC[8].SetActive(false); 
     
        wayPointC[9].SetActive(false); 
        wayPointC[10].SetActive(false); 
     
        wayPointC[11].SetActive(false); 
       wayPointC[12].SetActive(false); 
       wayPointC[13].SetActive(false);
        for(int i = 0; i < 15; i++) {
            aiCar[i].SetActive(false);
        }
        aiCar[15].SetActive(true);
        aiCar[16].SetActive(true);
        aiCar[17].SetActive(true);
        for(int i = 18; i < 60; i++){
            aiCar[i].SetActive(false);
        }
        aiCar[60].SetActive(true);
        aiCar[61].SetActive(true);
        for(int i = 62; i < aiCar.Length; i++) {
            aiCar[i].SetActive(false);
        }
        {
            currentAICar[0] = aiCar[15];
            currentAICar[1] = aiCar[16];
            currentAICar[2] = aiCar[17];
            currentAICar[3] = aiCar[60];
            currentAICar[4] = aiCar[61];
        } 
        wayP[9].SetActive(true);
        }
        else {
            aiCar[15].SetActive(false);
            aiCar[16].SetActive(false);
            aiCar[17].SetActive(false);
            aiCar[60].SetActive(false);
            aiCar[61].SetActive(false);
        }
        // Course 2 forward: brake zones 9, 61 to 66, 110 to 114 and 139 to 141, waypoint container
        // 6, AI cars 18 to 20 and 50 to 51, and wayP 4.
        if(kikaku == 1 && stageNow == 2 && carDirection == 0) {
            brakeZone[9].SetActive(true);
         brakeZone[61].SetActive(true); 
     
        brakeZone[62].SetActive(true); 
     
         brakeZone[63].SetActive(true); 
     
        brakeZone[64].SetActive(true); 
     
         brakeZone[65].SetActive(true); 
     
        brakeZone[66].SetActive(true); 
     
        brakeZone[110].SetActive(true); 
     
        brakeZone[111].SetActive(true); 
     
        brakeZone[112].SetActive(true); 
     
        brakeZone[113].SetActive(true); 
     
        brakeZone[114].SetActive(true); 
     
        brakeZone[139].SetActive(true); 
     
         brakeZone[140].SetActive(true); 
     
        brakeZone[141].SetActive(true); 
     
        wayPointC[0].SetActive(false); 
        wayPointC[1].SetActive(false); 
        wayPointC[2].SetActive(false); 
     
        wayPointC[3].SetActive(false); 
        wayPointC[4].SetActive(false); 
     
        wayPointC[5].SetActive(false); 
     
        wayPointC[6].SetActive(true); 
       wayPointC[7].SetActive(false); 
       wayPointC[8].SetActive(false); 
     
        wayPointC[9].SetActive(false); 
        wayPointC[10].SetActive(false); 
     
        wayPointC[11].SetActive(false); 
       wayPointC[12].SetActive(false); 
       wayPointC[13].SetActive(false);
        for(int i = 0; i < 18; i++) {
            aiCar[i].SetActive(false);
        }
        aiCar[18].SetActive(true);
        aiCar[19].SetActive(true);
        aiCar[20].SetActive(true);
        for(int i = 21; i < 50; i++){
            aiCar[i].SetActive(false);
        }
        aiCar[50].SetActive(true);
        aiCar[51].SetActive(true);
        for(int i = 52; i < aiCar.Length; i++) {
            aiCar[i].SetActive(false);
        }
        {
            currentAICar[0] = aiCar[18];
            currentAICar[1] = aiCar[19];
            currentAICar[2] = aiCar[20];
            currentAICar[3] = aiCar[50];
            currentAICar[4] = aiCar[51];
        } 
        wayP[4].SetActive(true);
        }
        else {
            aiCar[18].SetActive(false);
            aiCar[19].SetActive(false);
            aiCar[20].SetActive(false);
            aiCar[50].SetActive(false);
            aiCar[51].SetActive(false);
        }
        // Course 2 reversed: brake zones 10, 67 to 72, 110 to 114, 144 and 145, waypoint container
        // 7, AI cars 21 to 23 and 52 to 53, and wayP 5.
        if(kikaku == 1 && stageNow == 2 && carDirection == 1) {
         brakeZone[10].SetActive(true); 
     
        brakeZone[67].SetActive(true); 
     
        brakeZone[68].SetActive(true); 
     
         brakeZone[69].SetActive(true); 
     
        brakeZone[70].SetActive(true); 
     
         brakeZone[71].SetActive(true); 
     
        brakeZone[72].SetActive(true); 
     
        brakeZone[110].SetActive(true); 
     
        brakeZone[111].SetActive(true); 
     
         brakeZone[112].SetActive(true); 
     
        brakeZone[113].SetActive(true); 
     
        brakeZone[114].SetActive(true); 
     
         brakeZone[144].SetActive(true); 
         brakeZone[145].SetActive(true); 
     
        wayPointC[0].SetActive(false); 
        wayPointC[1].SetActive(false); 
        wayPointC[2].SetActive(false); 
     
        wayPointC[3].SetActive(false); 
        wayPointC[4].SetActive(false); 
     
        wayPointC[5].SetActive(false); 
     
        wayPointC[6].SetActive(false); 
       wayPointC[7].SetActive(true); 
       wayPointC[8].SetActive(false); 
     
        wayPointC[9].SetActive(false); 
        wayPointC[10].SetActive(false); 
     
        wayPointC[11].SetActive(false); 
       wayPointC[12].SetActive(false); 
       wayPointC[13].SetActive(false);
        for(int i = 0; i < 21; i++) {
            aiCar[i].SetActive(false);
        }
        aiCar[21].SetActive(true);
        aiCar[22].SetActive(true);
        aiCar[23].SetActive(true);
        for(int i = 24; i < 52; i++){
            aiCar[i].SetActive(false);
        }
        aiCar[52].SetActive(true);
        aiCar[53].SetActive(true);
        for(int i = 54; i < aiCar.Length; i++) {
            aiCar[i].SetActive(false);
        }
        {
            currentAICar[0] = aiCar[21];
            currentAICar[1] = aiCar[22];
            currentAICar[2] = aiCar[23];
            currentAICar[3] = aiCar[52];
            currentAICar[4] = aiCar[53];
        } 
        wayP[5].SetActive(true);
        }
        else {
            aiCar[21].SetActive(false);
            aiCar[22].SetActive(false);
            aiCar[23].SetActive(false);
            aiCar[52].SetActive(false);
            aiCar[53].SetActive(false);
        }
        // Course 3 forward: brake zones 26, 28 to 31, 73 to 75, 77, 98 to 100, 124, 126, 128, 133,
        // 134 and 149, waypoint container 8, AI cars 24 to 26 and 54 to 55, and wayP 6.
        if(kikaku == 1 && stageNow == 3 && carDirection == 0) {
         brakeZone[26].SetActive(true); 
     
        brakeZone[28].SetActive(true); 
     
        brakeZone[29].SetActive(true); 
     
        brakeZone[30].SetActive(true); 
     
         brakeZone[31].SetActive(true); 
     
        brakeZone[73].SetActive(true); 
     
        brakeZone[74].SetActive(true); 
     
        brakeZone[75].SetActive(true); 
     
        brakeZone[77].SetActive(true); 
     
        brakeZone[98].SetActive(true); 
     
        brakeZone[99].SetActive(true); 
     
        brakeZone[100].SetActive(true); 
     
        brakeZone[124].SetActive(true); 
     
         brakeZone[126].SetActive(true); 
     
         brakeZone[128].SetActive(true); 
     
         brakeZone[133].SetActive(true); 
     
        brakeZone[134].SetActive(true); 
     
         brakeZone[149].SetActive(true); 
     
        wayPointC[0].SetActive(false); 
        wayPointC[1].SetActive(false); 
        wayPointC[2].SetActive(false); 
     
        wayPointC[3].SetActive(false); 
        wayPointC[4].SetActive(false); 
     
        wayPointC[5].SetActive(false); 
     
        wayPointC[6].SetActive(false); 
       wayPointC[7].SetActive(false); 
       wayPointC[8].SetActive(true); 
     
        wayPointC[9].SetActive(false); 
        wayPointC[10].SetActive(false); 
     
        wayPointC[11].SetActive(false); 
       wayPointC[12].SetActive(false); 
       wayPointC[13].SetActive(false);
        for(int i = 0; i < 24; i++) {
            aiCar[i].SetActive(false);
        }
        aiCar[24].SetActive(true);
        aiCar[25].SetActive(true);
        aiCar[26].SetActive(true);
        for(int i = 27; i < 54; i++){
            aiCar[i].SetActive(false);
        }
        aiCar[54].SetActive(true);
        aiCar[55].SetActive(true);
        for(int i = 56; i < aiCar.Length; i++) {
            aiCar[i].SetActive(false);
        }
        {
            currentAICar[0] = aiCar[24];
            currentAICar[1] = aiCar[25];
            currentAICar[2] = aiCar[26];
            currentAICar[3] = aiCar[54];
            currentAICar[4] = aiCar[55];
        } 
        wayP[6].SetActive(true);
        }
        else {
            aiCar[24].SetActive(false);
            aiCar[25].SetActive(false);
            aiCar[26].SetActive(false);
            aiCar[54].SetActive(false);
            aiCar[55].SetActive(false);
        }
        // Course 3 reversed: brake zones 19, 76 to 82, 123 to 125, 127, 128, 137 and 138, waypoint
        // container 9, AI cars 27 to 29 and 56 to 57, and wayP 7.
        if(kikaku == 1 && stageNow == 3 && carDirection == 1) {
         brakeZone[19].SetActive(true); 
     
        brakeZone[76].SetActive(true); 
     
        brakeZone[77].SetActive(true); 
     
        brakeZone[78].SetActive(true); 
     
        brakeZone[79].SetActive(true); 
     
         brakeZone[80].SetActive(true); 
     
        brakeZone[81].SetActive(true); 
     
         brakeZone[82].SetActive(true); 
     
        brakeZone[123].SetActive(true); 
     
        brakeZone[124].SetActive(true); 
     
        brakeZone[125].SetActive(true); 
     
        brakeZone[127].SetActive(true); 
     
         brakeZone[128].SetActive(true); 
     
         brakeZone[137].SetActive(true); 
     
         brakeZone[138].SetActive(true); 
     
        wayPointC[0].SetActive(false); 
        wayPointC[1].SetActive(false); 
        wayPointC[2].SetActive(false); 
     
        wayPointC[3].SetActive(false); 
        wayPointC[4].SetActive(false); 
     
        wayPointC[5].SetActive(false); 
     
        wayPointC[6].SetActive(false); 
       wayPointC[7].SetActive(false); 
       wayPointC[8].SetActive(false); 
     
        wayPointC[9].SetActive(true); 
        wayPointC[10].SetActive(false); 
     
        wayPointC[11].SetActive(false); 
       wayPointC[12].SetActive(false); 
       wayPointC[13].SetActive(false);
        for(int i = 0; i < 27; i++) {
            aiCar[i].SetActive(false);
        }
        aiCar[27].SetActive(true);
        aiCar[28].SetActive(true);
        aiCar[29].SetActive(true);
        for(int i = 30; i < 56; i++){
            aiCar[i].SetActive(false);
        }
        aiCar[56].SetActive(true);
        aiCar[57].SetActive(true);
        for(int i = 58; i < aiCar.Length; i++) {
            aiCar[i].SetActive(false);
        }
        {
            currentAICar[0] = aiCar[27];
            currentAICar[1] = aiCar[28];
            currentAICar[2] = aiCar[29];
            currentAICar[3] = aiCar[56];
            currentAICar[4] = aiCar[57];
        } 
        wayP[7].SetActive(true);
        }
        else {
            aiCar[27].SetActive(false);
            aiCar[28].SetActive(false);
            aiCar[29].SetActive(false);
            aiCar[56].SetActive(false);
            aiCar[57].SetActive(false);
        }
        // Course 5 forward: brake zones 11, 84 to 86, 135 and 136, waypoint container 10, AI cars
        // 30 to 32 and 62 to 63, and wayP 10.
        if(kikaku == 1 && stageNow == 5 && carDirection == 0) {
         brakeZone[11].SetActive(true); 
     
        brakeZone[84].SetActive(true); 
     
        brakeZone[85].SetActive(true); 
     
         brakeZone[86].SetActive(true); 
     
         brakeZone[135].SetActive(true); 
     
         brakeZone[136].SetActive(true); 
     
        wayPointC[0].SetActive(false); 
        wayPointC[1].SetActive(false); 
        wayPointC[2].SetActive(false); 
     
        wayPointC[3].SetActive(false); 
        wayPointC[4].SetActive(false); 
     
        wayPointC[5].SetActive(false); 
     
        wayPointC[6].SetActive(false); 
       wayPointC[7].SetActive(false); 
       wayPointC[8].SetActive(false); 
     
        wayPointC[9].SetActive(false); 
        wayPointC[10].SetActive(true); 
     
        wayPointC[11].SetActive(false); 
       wayPointC[12].SetActive(false); 
       wayPointC[13].SetActive(false);
        for(int i = 0; i < 30; i++) {
            aiCar[i].SetActive(false);
        }
        aiCar[30].SetActive(true);
        aiCar[31].SetActive(true);
        aiCar[32].SetActive(true);
        for(int i = 33; i < 62; i++){
            aiCar[i].SetActive(false);
        }
        aiCar[62].SetActive(true);
        aiCar[63].SetActive(true);
        for(int i = 64; i < aiCar.Length; i++) {
            aiCar[i].SetActive(false);
        }
        {
            currentAICar[0] = aiCar[30];
            currentAICar[1] = aiCar[31];
            currentAICar[2] = aiCar[32];
            currentAICar[3] = aiCar[62];
            currentAICar[4] = aiCar[63];
        } 
        wayP[10].SetActive(true);
        }
        else {
            aiCar[30].SetActive(false);
            aiCar[31].SetActive(false);
            aiCar[32].SetActive(false);
            aiCar[62].SetActive(false);
            aiCar[63].SetActive(false);
        }
        // Course 5 reversed: brake zones 12, 14, 87, 88, 135 and 136, waypoint container 11, AI
        // cars 33 to 35 and 64 to 65, and wayP 11.
        if(kikaku == 1 && stageNow == 5 && carDirection == 1) {
        brakeZone[12].SetActive(true); 
     
         brakeZone[14].SetActive(true); 
     
        brakeZone[87].SetActive(true); 
     
        brakeZone[88].SetActive(true); 
         brakeZone[135].SetActive(true); 
     
        brakeZone[136].SetActive(true); 
     
        wayPointC[0].SetActive(false); 
        wayPointC[1].SetActive(false); 
        wayPointC[2].SetActive(false); 
     
        wayPointC[3].SetActive(false); 
        wayPointC[4].SetActive(false); 
     
        wayPointC[5].SetActive(false); 
     
        wayPointC[6].SetActive(false); 
       wayPointC[7].SetActive(false); 
       wayPointC[8].SetActive(false); 
     
        wayPointC[9].SetActive(false); 
        wayPointC[10].SetActive(false); 
     
        wayPointC[11].SetActive(true); 
       wayPointC[12].SetActive(false); 
       wayPointC[13].SetActive(false);
        for(int i = 0; i < 33; i++) {
            aiCar[i].SetActive(false);
        }
        aiCar[33].SetActive(true);
        aiCar[34].SetActive(true);
        aiCar[35].SetActive(true);
        for(int i = 36; i < 64; i++){
            aiCar[i].SetActive(false);
        }
        aiCar[64].SetActive(true);
        aiCar[65].SetActive(true);
        for(int i = 66; i < aiCar.Length; i++) {
            aiCar[i].SetActive(false);
        }
        {
            currentAICar[0] = aiCar[33];
            currentAICar[1] = aiCar[34];
            currentAICar[2] = aiCar[35];
            currentAICar[3] = aiCar[64];
            currentAICar[4] = aiCar[65];
        } 
        wayP[11].SetActive(true);
        }
        else {
            aiCar[33].SetActive(false);
            aiCar[34].SetActive(false);
            aiCar[35].SetActive(false);
            aiCar[64].SetActive(false);
            aiCar[65].SetActive(false);
        }
        // Course 6 forward: brake zones 32 to 37, 89, 91, 92, 102, 103, 117 to 122 and 142,
        // waypoint container 12, AI cars 36 to 38 and 66 to 67, and wayP 12.
        if(kikaku == 1 && stageNow == 6 && carDirection == 0) {
         brakeZone[32].SetActive(true); 
     
        brakeZone[33].SetActive(true); 
     
        brakeZone[34].SetActive(true); 
     
        brakeZone[35].SetActive(true); 
     
        brakeZone[36].SetActive(true); 
     
        brakeZone[37].SetActive(true); 
     
        brakeZone[89].SetActive(true); 
     
        brakeZone[91].SetActive(true); 
     
         brakeZone[92].SetActive(true); 
     
        brakeZone[102].SetActive(true); 
     
        brakeZone[103].SetActive(true); 
     
        brakeZone[117].SetActive(true); 
     
        brakeZone[118].SetActive(true); 
     
         brakeZone[119].SetActive(true); 
     
        brakeZone[120].SetActive(true); 
     
         brakeZone[121].SetActive(true); 
     
        brakeZone[122].SetActive(true); 
     
        brakeZone[142].SetActive(true); 
     
        wayPointC[0].SetActive(false); 
        wayPointC[1].SetActive(false); 
        wayPointC[2].SetActive(false); 
     
        wayPointC[3].SetActive(false); 
        wayPointC[4].SetActive(false); 
     
        wayPointC[5].SetActive(false); 
     
        wayPointC[6].SetActive(false); 
       wayPointC[7].SetActive(false); 
       wayPointC[8].SetActive(false); 
     
        wayPointC[9].SetActive(false); 
        wayPointC[10].SetActive(false); 
     
        wayPointC[11].SetActive(false); 
       wayPointC[12].SetActive(true); 
       wayPointC[13].SetActive(false);
        for(int i = 0; i < 36; i++) {
            aiCar[i].SetActive(false);
        }
        aiCar[36].SetActive(true);
        aiCar[37].SetActive(true);
        aiCar[38].SetActive(true);
        for(int i = 39; i < 66; i++){
            aiCar[i].SetActive(false);
        }
        aiCar[66].SetActive(true);
        aiCar[67].SetActive(true);
        for(int i = 68; i < aiCar.Length; i++) {
            aiCar[i].SetActive(false);
        }
        {
            currentAICar[0] = aiCar[36];
            currentAICar[1] = aiCar[37];
            currentAICar[2] = aiCar[38];
            currentAICar[3] = aiCar[66];
            currentAICar[4] = aiCar[67];
        } 
        wayP[12].SetActive(true);
        }
        else {
            aiCar[36].SetActive(false);
            aiCar[37].SetActive(false);
            aiCar[38].SetActive(false);
            aiCar[66].SetActive(false);
            aiCar[67].SetActive(false);
        }
        // Course 6 reversed: brake zones 36, 67, 93 to 97, 101 to 103, 117, 118, 120, 121, 129 and
        // 146, waypoint container 13, AI cars 39 to 41 and 68 to 69, and wayP 13.
        if(kikaku == 1 && stageNow == 6 && carDirection == 1) {
        brakeZone[36].SetActive(true); 
     
         brakeZone[67].SetActive(true); 
     
        brakeZone[93].SetActive(true); 
     
        brakeZone[94].SetActive(true); 
     
        brakeZone[95].SetActive(true); 
     
        brakeZone[96].SetActive(true); 
     
        brakeZone[97].SetActive(true); 
     
        brakeZone[101].SetActive(true); 
     
         brakeZone[102].SetActive(true); 
     
        brakeZone[103].SetActive(true); 
     
         brakeZone[117].SetActive(true); 
     
        brakeZone[118].SetActive(true); 
     
        brakeZone[120].SetActive(true); 
     
         brakeZone[121].SetActive(true); 
     
         brakeZone[129].SetActive(true); 
     
         brakeZone[146].SetActive(true); 
     
        wayPointC[0].SetActive(false); 
        wayPointC[1].SetActive(false); 
        wayPointC[2].SetActive(false); 
     
        wayPointC[3].SetActive(false); 
        wayPointC[4].SetActive(false); 
     
        wayPointC[5].SetActive(false); 
     
        wayPointC[6].SetActive(false); 
       wayPointC[7].SetActive(false); 
       wayPointC[8].SetActive(false); 
     
        wayPointC[9].SetActive(false); 
        wayPointC[10].SetActive(false); 
     
        wayPointC[11].SetActive(false); 
       wayPointC[12].SetActive(false); 
       wayPointC[13].SetActive(true); 
        for(int i = 0; i < 39; i++) {
            aiCar[i].SetActive(false);
        }
        aiCar[39].SetActive(true);
        aiCar[40].SetActive(true);
        aiCar[41].SetActive(true);
        for(int i = 42; i < 68; i++){
            aiCar[i].SetActive(false);
        }
        // 68 and 69 are the last two indices, so no loop follows to hide cars after them.
        aiCar[68].SetActive(true);
        aiCar[69].SetActive(true);
        {
            currentAICar[0] = aiCar[39];
            currentAICar[1] = aiCar[40];
            currentAICar[2] = aiCar[41];
            currentAICar[3] = aiCar[68];
            currentAICar[4] = aiCar[69];
        } 
        wayP[13].SetActive(true);
        }
    else {
            // This last else hides course 6 reversed's cars when it does not match, which
            // completes the rule that only the matched route's cars remain.
            aiCar[39].SetActive(false);
            aiCar[40].SetActive(false);
            aiCar[41].SetActive(false);
            aiCar[68].SetActive(false);
            aiCar[69].SetActive(false);
    }
    }
    /// <summary>
    /// Returns true when Awake turned the car around for a reversed run, and false for a forward
    /// run.
    /// </summary>
    public bool CarAngle()
    {
        return carAngle;
    }

    /// <summary>
    /// Runs after every Awake, so player, the road sets and skyboxS are already set. In career mode
    /// it resets the time bar to 1700 whatever the course, then draws the win condition. It bakes
    /// the nav mesh for the career course and sets ambient light and sun angle from the skybox
    /// choice.
    /// </summary>
    void Start()
    {
        // The camera's starting position is kept so that PositionReset can restore its height.
        mainC = GameObject.FindGameObjectWithTag("MainCamera");
        mainCV = mainC.transform.position;
        // Career mode always starts at 1700 here, replacing the per-course value from Awake. Goal
        // still refills to the course value, for example 2300 on course 0.
        if(ModeSelect.getA() == 1) {
            maxTime = 1700;
            timeRemain = maxTime;
            // The integer Range excludes its upper bound, so goalConditions is 1 to 5.
            goalConditions = UnityEngine.Random.Range(1, 6);
            // Conditions 1 to 4 show conditions[n - 1] and its line. ConditionDelay hides every
            // condition text after 5 seconds but leaves the line visible.
            if (goalConditions == 1)
            {
                conditions[0].gameObject.SetActive(true);
                conditionLines[0].SetActive(true);
                Invoke("ConditionDelay", 5f);
            }
            if (goalConditions == 2)
            {
                conditions[1].gameObject.SetActive(true);
                conditionLines[1].SetActive(true);
                Invoke("ConditionDelay", 5f);
            }
            if (goalConditions == 3)
            {
                conditions[2].gameObject.SetActive(true);
                conditionLines[2].SetActive(true);
                Invoke("ConditionDelay", 5f);
            }
            if (goalConditions == 4)
            {
                conditions[3].gameObject.SetActive(true);
                conditionLines[3].SetActive(true);
                Invoke("ConditionDelay", 5f);
            }
            // Condition 5 makes the goal beating one AI car instead of a placing limit, and
            // AiCarGoal stops ending the race.
            if (goalConditions == 5)
            {
                winAicar = true;
                // Range(0, currentAICar.Length) gives 0..4, which covers all five slots. Those slots
                // must have been filled in Awake for this course and direction.
                int targetA = UnityEngine.Random.Range(0, currentAICar.Length);
                // A null slot here throws, which happens if no career block matched in Awake.
                targetAicarname = currentAICar[targetA].name;
                conditions[4].text = "WIN " + targetAicarname;
                conditions[4].gameObject.SetActive(true);
                // The "WIN name" text also disappears after 5 seconds through ConditionDelay.
                Invoke("ConditionDelay", 5f);
            }
        }
        // Only career mode bakes a nav mesh, and only for the road set of CareerMode.getA(), the
        // same index Awake stored in stageNow. If the road object has no NavMeshSurface, the bake
        // is skipped.
        if(ModeSelect.getA() == 1 && CareerMode.getA() == 0) {
            navS[0] = roads.GetComponent<NavMeshSurface>();
            if(navS[0] != null) {
                navS[0].BuildNavMesh();
            }
        }
        if(ModeSelect.getA() == 1 && CareerMode.getA() == 1) {
            Debug.Log(roads2);
            navS[1] = roads2.GetComponent<NavMeshSurface>();
            if(navS[1] != null) {
                navS[1].BuildNavMesh();
            }
        }
        if(ModeSelect.getA() == 1 && CareerMode.getA() == 4) {
            navS[2] = roads5.GetComponent<NavMeshSurface>();
            if(navS[2] != null) {
                navS[2].BuildNavMesh();
            }
        }
        if(ModeSelect.getA() == 1 && CareerMode.getA() == 2) {
            navS[3] = roads3.GetComponent<NavMeshSurface>();
            if(navS[3] != null) {
                navS[3].BuildNavMesh();
            }
        }
        if(ModeSelect.getA() == 1 && CareerMode.getA() == 3) {
            navS[4] = roads4.GetComponent<NavMeshSurface>();
            if(navS[4] != null) {
                navS[4].BuildNavMesh();
            }
        }
        if(ModeSelect.getA() == 1 && CareerMode.getA() == 5) {
            navS[5] = roads6.GetComponent<NavMeshSurface>();
            if(navS[5] != null) {
                navS[5].BuildNavMesh();
            }
        }
        if(ModeSelect.getA() == 1 && CareerMode.getA() == 6) {
            navS[6] = roads7.GetComponent<NavMeshSurface>();
            if(navS[6] != null) {
                navS[6].BuildNavMesh();
            }
        }
        // If the skybox's rnd is 5 or any of 8 to 16, ambient intensity is 1 and the light is
        // turned 100 degrees about the x axis. For any other value the light keeps its scene
        // rotation and ambient intensity is a random float from 0 to 1, both ends included.
        int lightAngle = -100;
        if(skyboxS.rnd == 8 || skyboxS.rnd == 9 || skyboxS.rnd == 10 || skyboxS.rnd ==11 || skyboxS.rnd == 5 || skyboxS.rnd == 12 || skyboxS.rnd == 13 || skyboxS.rnd == 14 || skyboxS.rnd == 15 || skyboxS.rnd == 16) {
            lightAngle = 100;
            RenderSettings.ambientIntensity = 1f;        
            directionalL.transform.rotation = Quaternion.AngleAxis(lightAngle, new Vector3(1f, 0f, 0f));   
        }
        else {
            RenderSettings.ambientIntensity = UnityEngine.Random.Range(0f, 1f);
        }
    }

    /// <summary>
    /// Each frame runs in this order: the scene timer back to Title, the ending slideshows,
    /// game-over input (which returns early), the speed gate, goal and ghost handling, then the
    /// time bar drain and game-over check.
    /// </summary>
    void Update()
    {
        // Every 30 seconds of scene time the Title scene loads, regardless of race or ending
        // state.
        if(taikenbancounter < 30) {
            taikenbancounter += Time.deltaTime;
        }
        if(taikenbancounter >= 30) {
            taikenbancounter = 0f;
            SceneManager.LoadScene("Title");
        }
        
        // Each ending slideshow has the same shape. Every frame it hides the whole array and shows
        // pictureNumber. Below picture 2 it starts one NextP, guarded by nextPicture, and on
        // picture 2 it queues Restart for 4 seconds later. Pictures 0 and 1 each stay about 10
        // seconds.
        if(badEndingOK) {
            for(int i = 0; i < badEndPictures.Length; i++) {
                badEndPictures[i].SetActive(false);
            }
            // The picture arrays need at least three entries, since pictureNumber reaches 2.
            badEndPictures[pictureNumber].SetActive(true);
            // Invoke is queued again on every frame that picture 2 is shown. The first one fires 4
            // seconds after that picture appears and loads ModeSelect.
            if(pictureNumber == 2) {
                Invoke("Restart", 4.0f);
            }
            else if(!nextPicture) {
                // The guard keeps a single coroutine waiting, because Update would otherwise start
                // a new one every frame.
                nextPicture = true;
                StartCoroutine("NextP");
            }
        }
        // Normal ending 1 shares pictureNumber and nextPicture with the other three slideshows.
        if(normalEnding1OK) {
            for(int i = 0; i < normalEnd1Pictures.Length; i++) {
                normalEnd1Pictures[i].SetActive(false);
            }
            normalEnd1Pictures[pictureNumber].SetActive(true);
            if(pictureNumber == 2) {
                Invoke("Restart", 4.0f);
            }
            else if(!nextPicture) {
                nextPicture = true;
                StartCoroutine("NextP");
            }
        }
        if(normalEnding2OK) {
            for(int i = 0; i < normalEnd2Pictures.Length; i++) {
                normalEnd2Pictures[i].SetActive(false);
            }
            normalEnd2Pictures[pictureNumber].SetActive(true);
            if(pictureNumber == 2) {
                Invoke("Restart", 4.0f);
            }
            else if(!nextPicture) {
                nextPicture = true;
                StartCoroutine("NextP");
            }
        }
        if(goodEndOK) {
            for(int i = 0; i < goodEndPictures.Length; i++) {
                goodEndPictures[i].SetActive(false);
            }
            goodEndPictures[pictureNumber].SetActive(true);
            if(pictureNumber == 2) {
                Invoke("Restart", 4.0f);
            }
            else if(!nextPicture) {
                nextPicture = true;
                StartCoroutine("NextP");
            }
        }
        // After a game over, only the two pad buttons are read. The first one pressed wins, its
        // label animates, and 5 seconds later Retry loads ModeSelect or End quits.
        if (gameOver) {
            // Joystick button 0 is retry and button 1 is quit. buttonOnce ignores the second
            // button once either has been pressed.
            if (Input.GetKeyDown(KeyCode.Joystick1Button0) && !buttonOnce) {
                buttonOnce = true;
                audioSource.PlayOneShot(buttonSound);
                anim = retryText.GetComponent<Animator>();
                anim.SetBool("Select", true);
                Invoke("Retry", 5f);
            }
            if (Input.GetKeyDown(KeyCode.Joystick1Button1) && !buttonOnce) {
                buttonOnce = true;
                audioSource.PlayOneShot(buttonSound);
                anim = quitText.GetComponent<Animator>();
                anim.SetBool("Select", true);
                Invoke("End", 5f);
            }
            // Returning here stops the timer, ghost and race logic below for the rest of the scene
            // once gameOver is set.
            return;
        }

        // The race opens at RCC speed 50 or above. In career mode this enables the lap trigger and
        // calls RaceOK. Other modes also call LapOK and set goalSetOK every frame above that
        // speed.
        int kikaku = ModeSelect.getA();
        if (carControlSet.speed >= 50 && kikaku == 1) {
            lapObject.SetActive(true);
            carS.RaceOK();
        }
        // Outside career mode, goalSetOK comes from speed alone and no trigger is needed.
        if(carControlSet.speed >= 50 && kikaku != 1) {
        Debug.Log("GHOSTCHECKOK");
        carS.RaceOK();
        carS.LapOK();
        goalSetOK = true;
        }
        // While the race is open, the goal mesh shows and raceCounter accrues. In ghost mode (getB
        // 1), recording starts once per lap. Once a saved ghost exists, Default runs once and then
        // playGhostRecording is called every frame.
        if(carS.raceOK && goalSetOK) {
            goalM.enabled = true;
            if(ModeSelect.getB() == 1) {
                // ghostRec keeps StartRecordingGhost to a single call until the reset below clears
                // it.
                if(!ghostRec && !gameOver) { 
                    Debug.Log("GHOSTRECSTART!!");
                    ghostRec = true;
                    carG.StartRecordingGhost();
                }
                // Default runs before the first playGhostRecording call of each lap.
                if(carG.ghostExist && !gameOver && !ghostPlay) {
                    ghostPlay = true;
                    carG.Default();
                }
                if(carG.ghostExist && !gameOver && ghostPlay) { 
                    carG.playGhostRecording();
                }
            }
            // Time is counted only while raceOK and goalSetOK both hold, so the recorded lap
            // starts when the car first reaches speed 50.
            raceCounter += Time.deltaTime;
        }
        else {
            goalM.enabled = false;
        }
        // When raceOK drops after a goal (goalOnce set by Goal), recording stops and the flags and
        // goalOnce clear, so the next lap records afresh. Without a goal, only the counter resets.
        if(ModeSelect.getB() == 1) {
            if(!carS.raceOK && goalOnce) {
                ghostPlay = false;
                ghostRec = false;
                goalOnce = false;
                carG.StopRecordingGhost();
                raceCounter = 0;
            }
            else if(!carS.raceOK && !goalOnce) {
                raceCounter = 0;
            }
        }
        // Per frame, the drain is 0.1 while moving and 1.1 when carS.speed is exactly 0. At 60
        // frames a second, 2300 lasts 23000 frames (about 383 seconds) while moving, but only
        // about 2091 frames (about 35 seconds) while stopped.
        if(carS.speed == 0) {
            timeRemain-=1;
        }
        timeRemain-=0.1f;

        // Clamping keeps the bar and the check below at 0 even after TimeLoss pushes the value
        // under it.
        if(timeRemain < 0) {
            timeRemain = 0;
        }
        // The bar shows timeRemain against maxTime, which in career mode is 1700 even on courses
        // whose refill is higher.
        timeBar.UpdateBar(timeRemain,maxTime);
        // gameOverOnce lets this path call GameOver a single time. GameOver sets gameOver only
        // when ModeSelect.getB() is 1, so in other modes this frame's block below does nothing.
        if(timeRemain <= 0 && !gameOverOnce ) {
            Debug.Log("GAMEOVER");
            gameOverOnce = true;
            GameOver();
        }
        // This block runs only on the frame GameOver set the flag from this Update, because the
        // next frame returns early above. It clears the Stage1 to Stage5 keys, hides the rank
        // display, stops vibration and disables the tornado, meteor and crate spawners.
        if(gameOver) {
        PlayerPrefs.DeleteKey("Stage1");
        PlayerPrefs.DeleteKey("Stage2");
        PlayerPrefs.DeleteKey("Stage3");
        PlayerPrefs.DeleteKey("Stage4");
        PlayerPrefs.DeleteKey("Stage5");
        rankMaster.SetActive(false);
        PlayVibration(false);
        tornadoS.enabled = false;
        meteorSound.enabled = false;
        meteorS.enabled = false;
        crateS.enabled = false;
        }
    }
    /// <summary>
    /// Adds 1000 to the time bar, capped at 2300 rather than maxTime. For example, 1500 becomes
    /// 2500 and is cut to 2300, which in career mode sits above maxTime 1700.
    /// </summary>
    public void LapPlus () {
        timeRemain += 1000;
        if(timeRemain > 2300) {
        timeRemain = 2300;
    }
        timeBar.UpdateBar(timeRemain,maxTime);
        lap ++;//ワールド１周目周回数
        int mode = ModeSelect.getA();//どっちのモードか
    }
    /// <summary>
    /// Waits 10 seconds, advances the picture index up to 2, then clears nextPicture so that Update
    /// can start the next wait.
    /// </summary>
    private IEnumerator NextP() {
        yield return new WaitForSeconds(10.0f);
        if(pictureNumber < 2) {
        pictureNumber++;
        }
        nextPicture = false;
    }
    /// <summary>
    /// Loads ModeSelect at the end of an ending slideshow, queued by Update.
    /// </summary>
    private void Restart() {
        SceneManager.LoadScene("ModeSelect");
    }
    /// <summary>
    /// Opens the goal for the current run, which together with raceOK lets raceCounter run and the
    /// goal mesh show.
    /// </summary>
    public void GoalSet() {
        goalSetOK = true;
    }  
    /// <summary>
    /// Clears buttonOnce, which allows another button choice on the game-over screen.
    /// </summary>
    void ButtonDelay() {
        buttonOnce = false;
    }
    /// <summary>
    /// Closes the application after the quit button. Application.Quit does nothing inside the
    /// editor.
    /// </summary>
    void End() {
        Application.Quit();
    }

    /// <summary>
    /// In ghost mode (getB 1) it shows and saves the best time for the active course and direction,
    /// adds score to car points, unlocks cars and sets gameOver. In career mode it starts the bad
    /// or normal ending from stage. In every case it ends by setting stage to 0.
    /// </summary>
    public void GameOver() {
        // Only one of the fourteen tests below can pass, since just one road set is active and
        // carAngle is either true or false.
        if(ModeSelect.getB() == 1) {
        // The active course and direction pick the slot. The value shown and saved is the loaded
        // best, so a slot never finished keeps 599940 and gets that value written under its key.
        if(!carAngle && roads.activeSelf) {
        // A best of 125.7 seconds gives FloorToInt(125.7 / 60) = 2 and FloorToInt(125.7 % 60) = 5,
        // shown as "02:05".
        highResultText[0].text = "COURSE A-1 FASTEST:" + Mathf.FloorToInt(raceHightResult[0] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceHightResult[0] % 60).ToString("00"); 
        highResultText[0].gameObject.SetActive(true);
        PlayerPrefs.SetFloat("Fastest1",raceHightResult[0]);
        }

        if(carAngle && roads.activeSelf) {
        highResultText[1].text = "COURSE A-2 FASTEST:" + Mathf.FloorToInt(raceHightResult[1] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceHightResult[1] % 60).ToString("00"); 
        highResultText[1].gameObject.SetActive(true);
        PlayerPrefs.SetFloat("Fastest2",raceHightResult[1]);
        }
        if(!carAngle && roads2.activeSelf) {
        highResultText[2].text = "COURSE B-1 FASTEST:" + Mathf.FloorToInt(raceHightResult[2] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceHightResult[2] % 60).ToString("00"); 
        highResultText[2].gameObject.SetActive(true);
        PlayerPrefs.SetFloat("Fastest3",raceHightResult[2]);
        }
        if(carAngle && roads2.activeSelf) {
        highResultText[3].text = "COURSE B-2 FASTEST:" + Mathf.FloorToInt(raceHightResult[3] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceHightResult[3] % 60).ToString("00"); 
        highResultText[3].gameObject.SetActive(true);   
        PlayerPrefs.SetFloat("Fastest4",raceHightResult[3]); 
        }
        if(!carAngle && roads3.activeSelf) {
        highResultText[4].text = "COURSE C-1 FASTEST:" + Mathf.FloorToInt(raceHightResult[4] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceHightResult[4] % 60).ToString("00"); 
        highResultText[4].gameObject.SetActive(true);
        PlayerPrefs.SetFloat("Fastest5",raceHightResult[4]);
        }
        if(carAngle && roads3.activeSelf) {
        highResultText[5].text = "COURSE C-2 FASTEST:" + Mathf.FloorToInt(raceHightResult[5] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceHightResult[5] % 60).ToString("00"); 
        highResultText[5].gameObject.SetActive(true);
        PlayerPrefs.SetFloat("Fastest6",raceHightResult[5]);
        }
        if(!carAngle && roads4.activeSelf) {
        highResultText[6].text = "COURSE D-1 FASTEST:" + Mathf.FloorToInt(raceHightResult[6] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceHightResult[6] % 60).ToString("00");
        highResultText[6].gameObject.SetActive(true);
        PlayerPrefs.SetFloat("Fastest7",raceHightResult[6]);
        }
        if(carAngle && roads4.activeSelf) {
        highResultText[7].text = "COURSE D-2 FASTEST:" + Mathf.FloorToInt(raceHightResult[7] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceHightResult[7] % 60).ToString("00");
        highResultText[7].gameObject.SetActive(true);
        PlayerPrefs.SetFloat("Fastest8",raceHightResult[7]);
        }
        if(!carAngle && roads5.activeSelf) {
        highResultText[8].text = "COURSE E-1 FASTEST:" + Mathf.FloorToInt(raceHightResult[8] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceHightResult[8] % 60).ToString("00");
        highResultText[8].gameObject.SetActive(true);
        PlayerPrefs.SetFloat("Fastest9",raceHightResult[8]);
        }
        if(carAngle && roads5.activeSelf) {
        highResultText[9].text = "COURSE E-2 FASTEST:" + Mathf.FloorToInt(raceHightResult[9] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceHightResult[9] % 60).ToString("00");
        highResultText[9].gameObject.SetActive(true);
        PlayerPrefs.SetFloat("Fastest10",raceHightResult[9]);
        }
        if(!carAngle && roads6.activeSelf) {
        highResultText[10].text = "COURSE F-1 FASTEST:" + Mathf.FloorToInt(raceHightResult[10] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceHightResult[10] % 60).ToString("00");
        highResultText[10].gameObject.SetActive(true);
        PlayerPrefs.SetFloat("Fastest11",raceHightResult[10]);
        }
        if(carAngle && roads6.activeSelf) {
        highResultText[11].text = "COURSE F-2 FASTEST:" + Mathf.FloorToInt(raceHightResult[11] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceHightResult[11] % 60).ToString("00"); 
        highResultText[11].gameObject.SetActive(true);
        PlayerPrefs.SetFloat("Fastest12",raceHightResult[11]);
        }
        if(!carAngle && roads7.activeSelf) {
        highResultText[12].text = "COURSE G-1 FASTEST:" + Mathf.FloorToInt(raceHightResult[12] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceHightResult[12] % 60).ToString("00");  
        highResultText[12].gameObject.SetActive(true);
        PlayerPrefs.SetFloat("Fastest13",raceHightResult[12]);
        }
        if(carAngle && roads7.activeSelf) {
        highResultText[13].text = "COURSE G-2 FASTEST:" + Mathf.FloorToInt(raceHightResult[13] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceHightResult[13] % 60).ToString("00");
        highResultText[13].gameObject.SetActive(true);
        PlayerPrefs.SetFloat("Fastest14",raceHightResult[13]);
        }
        
        // car5OKA starts at 0 in each scene, so this block runs on the first GameOver and is
        // skipped only after this scene has reached 1700 points.
        if(car5OKA != 1) {
        // score can be negative after TimeLoss, which lowers carPoint.
        carPoint += score;
        carPointText.GetComponent<TextMeshProUGUI>().text = "CAR POINT:"+ carPoint;
        carPointText.SetActive(true);
        PlayerPrefs.SetInt("CarPoint",carPoint);
        // Tiers: 651 to 949 unlocks car 2, 950 to 1349 cars 2 and 3, 1350 to 1699 cars 2 to 4, and
        // 1700 or more all four. Exactly 650 reaches no tier. For example, 900 points plus a score
        // of 100 gives 1000, which saves No2_Car and No3_Car and shows thirdCar.
        if(carPoint > 650 && carPoint < 950) {
            car2OKA = 1;
            PlayerPrefs.SetInt("No2_Car",car2OKA);
            secondCar.SetActive(true);
            thirdCar.SetActive(false);
            fourthCar.SetActive(false);
            fifthCar.SetActive(false);
        }
        // Each tier saves every lower flag as well and shows only its own unlock picture.
        if(carPoint >= 950 && carPoint < 1350) {
            car2OKA = 1;
            car3OKA = 1;
            PlayerPrefs.SetInt("No2_Car",car2OKA);
            PlayerPrefs.SetInt("No3_Car",car3OKA);
            thirdCar.SetActive(true);
            secondCar.SetActive(false);
            fourthCar.SetActive(false);
            fifthCar.SetActive(false);
        }
        if(carPoint >= 1350 && carPoint < 1700) {
            car2OKA = 1;
            car3OKA = 1;
                car4OKA = 1;
            PlayerPrefs.SetInt("No2_Car",car2OKA);
            PlayerPrefs.SetInt("No3_Car",car3OKA);
            PlayerPrefs.SetInt("No4_Car",car4OKA);
            fourthCar.SetActive(true);
            secondCar.SetActive(false);
            thirdCar.SetActive(false);
            fifthCar.SetActive(false);
        }
        if(carPoint >= 1700) {
            car2OKA = 1;
            car3OKA = 1;
            car4OKA = 1;
            car5OKA = 1;
            PlayerPrefs.SetInt("No2_Car",car2OKA);
            PlayerPrefs.SetInt("No3_Car",car3OKA);
            PlayerPrefs.SetInt("No4_Car",car4OKA);
            PlayerPrefs.SetInt("No5_Car",car5OKA);
            fifthCar.SetActive(true);
            secondCar.SetActive(false);
            thirdCar.SetActive(false);
            fourthCar.SetActive(false);
        }
        }
        // Setting gameOver switches Update to reading only the retry and quit buttons. In
        // non-ghost modes this never happens here.
        gameOverText.SetActive(true);
        gameOver = true;
        }
        // Career endings by win count. With stage 0 the bad ending plays, with 1 normal ending 1,
        // and with 2 normal ending 2. Three wins go through Ending from Goal instead. Each branch
        // hides all AI cars, the player and the hazard objects, and swaps the music.
        if(ModeSelect.getA() == 1) {
        // badEndingOK marks this ending as started, so a second GameOver call does not rerun this
        // setup.
        if(stage == 0 && !badEndingOK){
        PlayVibration(false);
        for(int i = 0; i < aiCar.Length; i++) {
            if(aiCar[i] != null) {
            aiCar[i].SetActive(false);
            }
        }
        if(player != null) {
        player.SetActive(false);
        }
        normalBgm.SetActive(false);
        normalEndBgm.SetActive(false);
        normalEndBgm2.SetActive(false);
        goodEndBgm.SetActive(false);
        tornadoMaster.SetActive(false);
        meteorMaster.SetActive(false);
        stopMaster.SetActive(false);
        boxMaster.SetActive(false);
        shipMaster.SetActive(false);

        // Setting the flag starts the slideshow, which Update drives and which ends in Restart.
        badEndingOK = true;
        gameBgm.SetActive(false);
        badEndBgm.SetActive(true);
        }
        // One career win gives normal ending 1, whose flag is set first so the branch runs once.
        if(stage == 1 && !normalEnding1OK) {
        normalEnding1OK = true;
        PlayVibration(false);
        for(int i = 0; i < aiCar.Length; i++) {
            if(aiCar[i] != null) {
            aiCar[i].SetActive(false);
            }
        }
        if(player != null) {
        player.SetActive(false);
        }
        normalBgm.SetActive(false);
        tornadoMaster.SetActive(false);
        meteorMaster.SetActive(false);
        stopMaster.SetActive(false);
        boxMaster.SetActive(false);
        shipMaster.SetActive(false);
        gameBgm.SetActive(false);
        badEndBgm.SetActive(false);
        normalEndBgm.SetActive(true);
        normalEndBgm2.SetActive(false);
        goodEndBgm.SetActive(false);
        }
        // Two wins give normal ending 2.
        if(stage == 2 && !normalEnding2OK) {
        normalEnding2OK = true;
        PlayVibration(false);
        for(int i = 0; i < aiCar.Length; i++) {
            if(aiCar[i] != null) {
            aiCar[i].SetActive(false);
            }
        }
        if(player != null) {
        player.SetActive(false);
        }
        normalBgm.SetActive(false);
        tornadoMaster.SetActive(false);
        meteorMaster.SetActive(false);
        stopMaster.SetActive(false);
        boxMaster.SetActive(false);
        shipMaster.SetActive(false);
        gameBgm.SetActive(false);
        badEndBgm.SetActive(false);
        normalEndBgm.SetActive(false);
        normalEndBgm2.SetActive(true);
        goodEndBgm.SetActive(false);
        }
        }
        // Subtracting stage from itself leaves 0 in every mode, so the next career run counts wins
        // from zero.
        stage -=stage;
    }
    /// <summary>
    /// Loads ModeSelect 5 seconds after the retry button.
    /// </summary>
    private void Retry() {
        SceneManager.LoadScene("ModeSelect");
    }
    /// <summary>
    /// Closes the application in the same way as End.
    /// </summary>
    private void Quit() {
        Application.Quit();
    }

    /// <summary>
    /// Takes 50 from the time bar and 10 from the score with no floor here. Update clamps the bar
    /// to 0 on its next frame, and a value at or below 0 triggers GameOver there.
    /// </summary>
    public void TimeLoss() {
        timeRemain -= 50;
        timeBar.UpdateBar(timeRemain,maxTime);
        score-=10;
    }

    /// <summary>
    /// Adds 30 to the time bar, capped at maxTime, then scores from the new value. The cast binds
    /// before the division, so 1650 gives 1650 / 100 = 16 and adds 84 points. A full 1700 bar adds
    /// 83.
    /// </summary>
    public void TimeUp() {
        timeRemain += 30;
        if(timeRemain > maxTime) {
            timeRemain = maxTime;
        }
        timeBar.UpdateBar(timeRemain,maxTime);
        // The fewer units left on the bar, the more this pickup scores.
        score += 100-(int)timeRemain/100;
    }
    /// <summary>
    /// Adds one point unless the race is already over. The total feeds carPoint in GameOver.
    /// </summary>
    public void ScoreUp() {
        if(!gameOver) {
            score++;
        }
    }
    /// <summary>
    /// Called at the finish. At most one of the fourteen blocks matches the active road set, the
    /// direction and the checkpoint flag the car has set (check1On forward, check2On reversed). A
    /// match refills the bar to that course's full value. In career mode it shows the placing or
    /// the target-win text, counts the win and returns to CareerMode. In mode 0 it records the lap
    /// time and, if faster, saves ghost and best.
    /// </summary>
    public void Goal() {
        // The rank display is hidden even when no block below matches.
        rankMaster.SetActive(false);
        // Set before any check, so a goal crossed without the checkpoint still lets Update stop
        // ghost recording and reset the lap when raceOK drops.
        goalOnce = true;
        // Course A forward, slot 0, refilled to 2300. Without check1On from the car, nothing below
        // runs.
        if(!carAngle && roads.activeSelf && !gameOver && carS.check1On) {
            // The bar is filled to this course's Awake value even in career mode, where maxTime is
            // 1700.
            timeRemain = 2300;
            timeBar.UpdateBar(timeRemain,maxTime);
            int mode = ModeSelect.getA();
            // A placing win with 0 to 3 AI cars already home shows that position. AiCarGoal has
            // already ended the race if more cars finished than the drawn condition allows.
            if(mode == 1 && !winAicar){
                // For example, with goalConditions 3 and one AI car home, positionText[1] shows.
                if(aiCarGoalCount == 0) {
                    positionText[0].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 1) {
                    positionText[1].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 2) {
                    positionText[2].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 3) {
                    positionText[3].gameObject.SetActive(true);
                }
                // Each career finish counts as a win. The third one queues Ending after 1.6
                // seconds while ToCareerMode still loads the career scene after 5 seconds.
                stage++;
                // stage is static, so wins count across the CareerMode reloads until GameOver sets
                // it back to 0.
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                // The 5-second delay leaves time for the placing text to show before the scene
                // changes.
                Invoke("ToCareerMode",5f);
            }    
            // With the target-car condition, reaching the goal shows positionText[4] whatever
            // aiCarGoalCount is.
            if(mode == 1 && winAicar) {
                positionText[4].gameObject.SetActive(true);
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }
            // Mode 0 records the lap time into slot 0 and shows it.
            if(mode == 0) {
                // raceCounter holds seconds since the car first reached speed 50 on this lap.
                raceResult[0] = raceCounter;
                // For example, 95.4 seconds becomes FloorToInt(95.4 / 60) = 1 and FloorToInt(95.4
                // % 60) = 35, shown as "01:35".
                resultText[0].text = Mathf.FloorToInt(raceResult[0] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceResult[0] % 60).ToString("00"); 
                resultText[0].gameObject.SetActive(true);
                // Only a strictly faster time replaces the best, so a tie keeps the old ghost and
                // time.
                if(raceResult[0] < raceHightResult[0]) {
                    // Ghost file numbers match key numbers, slot plus one, so slot 0 goes to file
                    // 1 and key Fastest1.
                    carG.SaveGhostToFile1();
                    raceHightResult[0] = raceResult[0];
                    PlayerPrefs.SetFloat("Fastest1",raceHightResult[0]);
                    fastestText.gameObject.SetActive(true);
                }
                // The lap time and the fastest banner clear after 0.9 seconds.
                Invoke("DeleteResult", 0.9f);
            }
        } 
        // Course A reversed, slot 1, refilled to 2300, needs check2On.
        if(carAngle && roads.activeSelf && !gameOver && carS.check2On) {
            timeRemain = 2300;
            timeBar.UpdateBar(timeRemain,maxTime);
            int mode = ModeSelect.getA();
            if(mode == 1  && !winAicar){
                if(aiCarGoalCount == 0) {
                    positionText[0].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 1) {
                    positionText[1].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 2) {
                    positionText[2].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 3) {
                    positionText[3].gameObject.SetActive(true);
                }
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }
            if(mode == 1 && winAicar) {
                positionText[4].gameObject.SetActive(true);
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }
            if(mode == 0) {
                raceResult[1] = raceCounter;
                resultText[1].text = Mathf.FloorToInt(raceResult[1] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceResult[1] % 60).ToString("00"); 
                resultText[1].gameObject.SetActive(true);
                if(raceResult[1] < raceHightResult[1]) {
                    carG.SaveGhostToFile2();
                    raceHightResult[1] = raceResult[1];
                    PlayerPrefs.SetFloat("Fastest2",raceHightResult[1]);
                    fastestText.gameObject.SetActive(true);
                }
                Invoke("DeleteResult", 0.9f);
            }
        }

        // Course B forward, slot 2, refilled to 2000.
        if(!carAngle && roads2.activeSelf && !gameOver && carS.check1On) {
            timeRemain = 2000;
            timeBar.UpdateBar(timeRemain,maxTime);
            int mode = ModeSelect.getA();
            if(mode == 1 && !winAicar){
                if(aiCarGoalCount == 0) {
                    positionText[0].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 1) {
                    positionText[1].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 2) {
                    positionText[2].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 3) {
                    positionText[3].gameObject.SetActive(true);
                }
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }    
            // Reads the mode again instead of the local mode. The result is the same as the other
            // blocks' winAicar test.
            if(ModeSelect.getA() == 1 && winAicar) {
                positionText[4].gameObject.SetActive(true);
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }
            if(mode == 0) {
                raceResult[2] = raceCounter;
                resultText[2].text = Mathf.FloorToInt(raceResult[2] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceResult[2] % 60).ToString("00"); 
                resultText[2].gameObject.SetActive(true);
                if(raceResult[2] < raceHightResult[2]) {
                    carG.SaveGhostToFile3();
                    raceHightResult[2] = raceResult[2];
                    PlayerPrefs.SetFloat("Fastest3",raceHightResult[2]);
                    fastestText.gameObject.SetActive(true);
                }
                Invoke("DeleteResult", 0.9f);
            }
        }
        // Course B reversed, slot 3, refilled to 2000.
        if(carAngle && roads2.activeSelf && !gameOver && carS.check2On) {
            timeRemain = 2000;
            timeBar.UpdateBar(timeRemain,maxTime);
            int mode = ModeSelect.getA();
            if(mode == 1 && !winAicar){
                if(aiCarGoalCount == 0) {
                    positionText[0].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 1) {
                    positionText[1].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 2) {
                    positionText[2].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 3) {
                    positionText[3].gameObject.SetActive(true);
                }
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }    
            if(mode == 1 && winAicar) {
                positionText[4].gameObject.SetActive(true);
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }
            if(mode == 0) {
                raceResult[3] = raceCounter;
                resultText[3].text = Mathf.FloorToInt(raceResult[3] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceResult[3] % 60).ToString("00"); 
                resultText[3].gameObject.SetActive(true);
                if(raceResult[3] < raceHightResult[3]) {
                    carG.SaveGhostToFile4();
                    raceHightResult[3] = raceResult[3];
                    PlayerPrefs.SetFloat("Fastest4",raceHightResult[3]);
                    fastestText.gameObject.SetActive(true);
                }
                Invoke("DeleteResult", 0.9f);
            }
        }

        // Course C forward, slot 4, refilled to 1500.
        if(!carAngle && roads3.activeSelf && !gameOver && carS.check1On) {
            timeRemain = 1500;
            timeBar.UpdateBar(timeRemain,maxTime);
            int mode = ModeSelect.getA();
            if(mode == 1 && !winAicar){
                if(aiCarGoalCount == 0) {
                    positionText[0].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 1) {
                    positionText[1].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 2) {
                    positionText[2].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 3) {
                    positionText[3].gameObject.SetActive(true);
                }
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }    
            if(ModeSelect.getA() == 1 && winAicar) {
                positionText[4].gameObject.SetActive(true);
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }
            if(mode == 0) {
                raceResult[4] = raceCounter;
                resultText[4].text = Mathf.FloorToInt(raceResult[4] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceResult[4] % 60).ToString("00"); 
                resultText[4].gameObject.SetActive(true);
                if(raceResult[4] < raceHightResult[4]) {
                    carG.SaveGhostToFile5();
                    raceHightResult[4] = raceResult[4];
                    PlayerPrefs.SetFloat("Fastest5",raceHightResult[4]);
                    fastestText.gameObject.SetActive(true);
                }
                Invoke("DeleteResult", 0.9f);
            }
        }
        // Course C reversed, slot 5, refilled to 1500.
        if(carAngle && roads3.activeSelf && !gameOver && carS.check2On) {
            timeRemain = 1500;
            timeBar.UpdateBar(timeRemain,maxTime);
            int mode = ModeSelect.getA();
            if(mode == 1 && !winAicar){
                if(aiCarGoalCount == 0) {
                    positionText[0].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 1) {
                    positionText[1].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 2) {
                    positionText[2].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 3) {
                    positionText[3].gameObject.SetActive(true);
                }
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }    
            if(mode == 1 && winAicar) {
                positionText[4].gameObject.SetActive(true);
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }
            if(mode == 0) {
                raceResult[5] = raceCounter;
                resultText[5].text = Mathf.FloorToInt(raceResult[5] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceResult[5] % 60).ToString("00"); 
                resultText[5].gameObject.SetActive(true);
                if(raceResult[5] < raceHightResult[5]) {
                    carG.SaveGhostToFile6();
                    raceHightResult[5] = raceResult[5];
                    PlayerPrefs.SetFloat("Fastest6",raceHightResult[5]);
                    fastestText.gameObject.SetActive(true);
                }
                Invoke("DeleteResult", 0.9f);
            }
        }

        // Course D forward, slot 6, refilled to 1700.
        if(!carAngle && roads4.activeSelf && !gameOver && carS.check1On) {
            timeRemain = 1700;
            timeBar.UpdateBar(timeRemain,maxTime);
            int mode = ModeSelect.getA();
            if(mode == 1 && !winAicar){
                if(aiCarGoalCount == 0) {
                    positionText[0].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 1) {
                    positionText[1].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 2) {
                    positionText[2].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 3) {
                    positionText[3].gameObject.SetActive(true);
                }
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }    
            if(mode == 1 && winAicar) {
                positionText[4].gameObject.SetActive(true);
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }
            if(mode == 0) {
                raceResult[6] = raceCounter;
                resultText[6].text = Mathf.FloorToInt(raceResult[6] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceResult[6] % 60).ToString("00"); 
                resultText[6].gameObject.SetActive(true);
                if(raceResult[6] < raceHightResult[6]) {
                    carG.SaveGhostToFile7();
                    raceHightResult[6] = raceResult[6];
                    PlayerPrefs.SetFloat("Fastest7",raceHightResult[6]);
                    fastestText.gameObject.SetActive(true);
                }
                Invoke("DeleteResult", 0.9f);
            }
        }
        // Course D reversed, slot 7, refilled to 1700.
        if(carAngle && roads4.activeSelf && !gameOver && carS.check2On) {
            timeRemain = 1700;
            timeBar.UpdateBar(timeRemain,maxTime);
            int mode = ModeSelect.getA();
            if(mode == 1 && !winAicar){
                if(aiCarGoalCount == 0) {
                    positionText[0].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 1) {
                    positionText[1].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 2) {
                    positionText[2].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 3) {
                    positionText[3].gameObject.SetActive(true);
                }
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }    
            if(mode == 1 && winAicar) {
                positionText[4].gameObject.SetActive(true);
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }
            if(mode == 0) {
                raceResult[7] = raceCounter;
                resultText[7].text = Mathf.FloorToInt(raceResult[7] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceResult[7] % 60).ToString("00"); 
                resultText[7].gameObject.SetActive(true);
                if(raceResult[7] < raceHightResult[7]) {
                    carG.SaveGhostToFile8();
                    raceHightResult[7] = raceResult[7];
                    PlayerPrefs.SetFloat("Fastest8",raceHightResult[7]);
                    fastestText.gameObject.SetActive(true);
                }
                Invoke("DeleteResult", 0.9f);
            }
        }

        // Course E forward, slot 8, refilled to 1200.
        if(!carAngle && roads5.activeSelf && !gameOver && carS.check1On) {
            timeRemain = 1200;
            timeBar.UpdateBar(timeRemain,maxTime);
            int mode = ModeSelect.getA();
            if(mode == 1 && !winAicar){
                if(aiCarGoalCount == 0) {
                    positionText[0].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 1) {
                    positionText[1].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 2) {
                    positionText[2].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 3) {
                    positionText[3].gameObject.SetActive(true);
                }
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }    
            if(mode == 1 && winAicar) {
                positionText[4].gameObject.SetActive(true);
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }
            if(mode == 0) {
                raceResult[8] = raceCounter;
                resultText[8].text = Mathf.FloorToInt(raceResult[8] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceResult[8] % 60).ToString("00"); 
                resultText[8].gameObject.SetActive(true);
                if(raceResult[8] < raceHightResult[8]) {
                    carG.SaveGhostToFile9();
                    raceHightResult[8] = raceResult[8];
                    PlayerPrefs.SetFloat("Fastest9",raceHightResult[8]);
                    fastestText.gameObject.SetActive(true);
                }
                Invoke("DeleteResult", 0.9f);
            }
        }    
        // Course E reversed, slot 9, refilled to 1200.
        if(carAngle && roads5.activeSelf && !gameOver && carS.check2On) {
            timeRemain = 1200;
            timeBar.UpdateBar(timeRemain,maxTime);
            int mode = ModeSelect.getA();
            if(mode == 1 && !winAicar){
                if(aiCarGoalCount == 0) {
                    positionText[0].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 1) {
                    positionText[1].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 2) {
                    positionText[2].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 3) {
                    positionText[3].gameObject.SetActive(true);
                }
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }    
            if(mode == 1 && winAicar) {
                positionText[4].gameObject.SetActive(true);
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }
            if(mode == 0) {
                raceResult[9] = raceCounter;
                resultText[9].text = Mathf.FloorToInt(raceResult[9] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceResult[9] % 60).ToString("00"); 
                resultText[9].gameObject.SetActive(true);
                if(raceResult[9] < raceHightResult[9]) {
                    carG.SaveGhostToFile10();
                    raceHightResult[9] = raceResult[9];
                    PlayerPrefs.SetFloat("Fastest10",raceHightResult[9]);
                    fastestText.gameObject.SetActive(true);
                }
                Invoke("DeleteResult", 0.9f);
            }
        }

        // Course F forward, slot 10, refilled to 1450.
        if(!carAngle && roads6.activeSelf && !gameOver && carS.check1On) {
            timeRemain = 1450;
            timeBar.UpdateBar(timeRemain,maxTime);
            int mode = ModeSelect.getA();
            if(mode == 1 && !winAicar){
                if(aiCarGoalCount == 0) {
                    positionText[0].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 1) {
                    positionText[1].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 2) {
                    positionText[2].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 3) {
                    positionText[3].gameObject.SetActive(true);
                }
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }    
            if(mode == 1 && winAicar) {
                positionText[4].gameObject.SetActive(true);
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }
            if(mode == 0) {
                raceResult[10] = raceCounter;
                resultText[10].text = Mathf.FloorToInt(raceResult[10] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceResult[10] % 60).ToString("00"); 
                resultText[10].gameObject.SetActive(true);
                if(raceResult[10] < raceHightResult[10]) {
                    carG.SaveGhostToFile11();
                    raceHightResult[10] = raceResult[10];
                    PlayerPrefs.SetFloat("Fastest11",raceHightResult[10]);
                    fastestText.gameObject.SetActive(true);
                }
                Invoke("DeleteResult", 0.9f);
            }
        }
        // Course F reversed, slot 11, refilled to 1450.
        if(carAngle && roads6.activeSelf && !gameOver && carS.check2On) {
            timeRemain = 1450;
            timeBar.UpdateBar(timeRemain,maxTime);
            int mode = ModeSelect.getA();
            if(mode == 1 && !winAicar){
                if(aiCarGoalCount == 0) {
                    positionText[0].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 1) {
                    positionText[1].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 2) {
                    positionText[2].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 3) {
                    positionText[3].gameObject.SetActive(true);
                }
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }    
            if(mode == 1 && winAicar) {
                positionText[4].gameObject.SetActive(true);
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }
            if(mode == 0) {
                raceResult[11] = raceCounter;
                resultText[11].text = Mathf.FloorToInt(raceResult[11] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceResult[11] % 60).ToString("00");
                resultText[11].gameObject.SetActive(true);
                if(raceResult[11] < raceHightResult[11]) {
                    carG.SaveGhostToFile12();
                    raceHightResult[11] = raceResult[11];
                    PlayerPrefs.SetFloat("Fastest12",raceHightResult[11]);
                    fastestText.gameObject.SetActive(true);
                }
                
                Invoke("DeleteResult", 0.9f);
            }
        }

        // Course G forward, slot 12, refilled to 1700.
        if(!carAngle && roads7.activeSelf && !gameOver && carS.check1On) {
            timeRemain = 1700;
            timeBar.UpdateBar(timeRemain,maxTime);
            int mode = ModeSelect.getA();
            if(mode == 1  && !winAicar){
                if(aiCarGoalCount == 0) {
                    positionText[0].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 1) {
                    positionText[1].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 2) {
                    positionText[2].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 3) {
                    positionText[3].gameObject.SetActive(true);
                }
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }    
            if(mode == 1 && winAicar) {
                positionText[4].gameObject.SetActive(true);
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }
            if(mode == 0) {
                raceResult[12] = raceCounter;
                resultText[12].text = Mathf.FloorToInt(raceResult[12] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceResult[12] % 60).ToString("00");
                resultText[12].gameObject.SetActive(true);
                if(raceResult[12] < raceHightResult[12]) {
                    carG.SaveGhostToFile13();
                    raceHightResult[12] = raceResult[12];
                    PlayerPrefs.SetFloat("Fastest13",raceHightResult[12]);
                    fastestText.gameObject.SetActive(true);
                }
                Invoke("DeleteResult", 0.9f);
            }
        }
        // Course G reversed, slot 13, refilled to 1700.
        if(carAngle && roads7.activeSelf && !gameOver && carS.check2On) {
            timeRemain = 1700;
            timeBar.UpdateBar(timeRemain,maxTime);
            int mode = ModeSelect.getA();
            if(mode == 1 && !winAicar){
                if(aiCarGoalCount == 0) {
                    positionText[0].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 1) {
                    positionText[1].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 2) {
                    positionText[2].gameObject.SetActive(true);
                }
                if(aiCarGoalCount == 3) {
                    positionText[3].gameObject.SetActive(true);
                }
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }    
            if(mode == 1 && winAicar) {
                positionText[4].gameObject.SetActive(true);
                stage++;
                if(stage >= 3) {
                    Invoke("Ending",1.6f);
                }
                Invoke("ToCareerMode",5f);
            }
            if(mode == 0) {
                raceResult[13] = raceCounter;
                resultText[13].text = Mathf.FloorToInt(raceResult[13] / 60).ToString("00") + ":" + Mathf.FloorToInt(raceResult[13] % 60).ToString("00");
                resultText[13].gameObject.SetActive(true);
                if(raceResult[13] < raceHightResult[13]) {
                    carG.SaveGhostToFile14();
                    raceHightResult[13] = raceResult[13];
                    PlayerPrefs.SetFloat("Fastest14",raceHightResult[13]);
                    fastestText.gameObject.SetActive(true);
                }
                Invoke("DeleteResult", 0.9f);
            }
        }
    }
    
    /// <summary>
    /// On each physics step there is a 1 in 400 chance of a stop object spawning around the player.
    /// The integer Range gives 0 to 399. At Unity's default 50 steps a second, that is one spawn
    /// every 8 seconds on average.
    /// </summary>
    private void FixedUpdate() {
        // Spawning keeps going in every mode and after game over, as long as player is set.
        if(UnityEngine.Random.Range(0,400) == 0) {
        if(player != null) {
        stopM.SpawnStopObject(player);
        }
        }
    }

    /// <summary>
    /// Hides any lap time texts and the fastest banner shown by Goal. Goal invokes it 0.9 seconds
    /// after a mode 0 finish.
    /// </summary>
    public void DeleteResult() {
        for(int i = 0; i < resultText.Length; i++) {
            if(resultText[i].gameObject.activeSelf) {
                resultText[i].gameObject.SetActive(false);
            }
        }
        if(fastestText.gameObject.activeSelf){
         fastestText.gameObject.SetActive(false);   
        }
    }
    /// <summary>
    /// wall[0] is the wall raised for forward runs and wall[1] for reversed runs. These four
    /// methods let other objects lower or raise each one.
    /// </summary>
    public void Wall1Vanish() {
        wall[0].SetActive(false);
    }
    public void Wall2Vanish() {
        wall[1].SetActive(false);
    }
    /// <summary>
    /// Raises the forward wall again.
    /// </summary>
    public void Wall1On() {
        wall[0].SetActive(true);
    }
    public void Wall2On() {
        wall[1].SetActive(true);
    }
    /// <summary>
    /// Sets both rumble motors of pad one to 0.05 when enabled and to 0 otherwise. Every call
    /// inside this class passes false.
    /// </summary>
    public void PlayVibration(bool i_enabled)
    {
        // 0.05 is a small fraction of the 0 to 1 motor range that XInputDotNetPure accepts.
        float i_vibrationPower = i_enabled ? 0.05f : 0.0f;
        GamePad.SetVibration(PlayerIndex.One, i_vibrationPower, i_vibrationPower);
    }

    /// <summary>
    /// Called when an AI car finishes. Unless the target-car condition is active, the race ends
    /// once the count passes goalConditions - 1. For example, with goalConditions 2 the second AI
    /// finish calls GameOver, and the player can finish first or second.
    /// </summary>
    public void AiCarGoal() {
        aiCarGoalCount++;
        // Every later AI finish calls GameOver again. Its ending flags and car5OKA keep its setup
        // from repeating in career mode.
        if(aiCarGoalCount > goalConditions-1 && !winAicar)
        {
            GameOver();
        }

    }

    /// <summary>
    /// Loads the career scene after a career finish. The static stage keeps the win count across
    /// the load.
    /// </summary>
    void ToCareerMode() {
        SceneManager.LoadScene("CareerMode");
    }
    /// <summary>
    /// Hides every condition text, including the "WIN" target text, 5 seconds after Start shows
    /// one. The matching condition line stays visible.
    /// </summary>
    void ConditionDelay() {
        for (int i = 0; i < conditions.Length; i++) {
            conditions[i].gameObject.SetActive(false); 
        }
    }
    /// <summary>
    /// Exposes the static win count to other classes. It reads the same value across scene loads
    /// until GameOver sets it back to 0.
    /// </summary>
    public static int getA()
    {
        return stage;
    }
    /// <summary>
    /// Good ending after three career wins, invoked from Goal. goodEndOK guards the setup against
    /// repeat calls and also starts the slideshow in Update. The setup hides all AI cars, the
    /// player and the hazard objects, then plays only the good-ending music.
    /// </summary>
    public void Ending()
    {
        // All the other music objects, including the bad and normal ending tracks, are switched
        // off so that only goodEndBgm plays.
        if (!goodEndOK)
        {
            goodEndOK = true;
            PlayVibration(false);
            for (int i = 0; i < aiCar.Length; i++)
            {
                if (aiCar[i] != null)
                {
                    aiCar[i].SetActive(false);
                }
            }
            if (player != null)
            {
                player.SetActive(false);
            }
            normalBgm.SetActive(false);
            tornadoMaster.SetActive(false);
            meteorMaster.SetActive(false);
            stopMaster.SetActive(false);
            boxMaster.SetActive(false);
            shipMaster.SetActive(false);
            gameBgm.SetActive(false);
            badEndBgm.SetActive(false);
            normalEndBgm.SetActive(false);
            normalEndBgm2.SetActive(false);
            goodEndBgm.SetActive(true);
        }
    }

    /// <summary>
    /// Moves the camera back to the height it had in Start while keeping its current x and z.
    /// </summary>
    public void PositionReset()
    {
        // The position is copied out, changed and written back, because Transform.position returns
        // a Vector3 value, not a reference.
        Vector3 mainv = mainC.transform.position;
        mainv.y = mainCV.y;
        mainC.transform.position = mainv;
    }
}
