/*
 * Sets up a race scene. Awake reads the race index from GameManager.getA and shuffles a table of
 * 70 two-digit codes. It saves the first five as Stage1 to Stage5, then splits the code at that
 * index into a course, a situation and a car. Only the matching course, currentCourse,
 * courseSituation and car objects are left active. The three picks sit in static fields that getA,
 * getB and getC return. Update returns to Main on one button; on another it clears the saved
 * stages and quits.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using XInputDotNetPure;

//ステージシーン用スクリプト
//ステージが変わるモードがあった場合は乱数で選択して該当のGameObjectをtrueにしてコース描画

public class CareerMode : MonoBehaviour
{
    public GameObject[] course;
    public GameObject[] courseSituation;
    public GameObject[] car;
    public GameObject[] currentCourse;
    public static int courseNow;//描画するコースの番号を指定する
    public static int courseSitNow;//コースのパネルを読み込む
    public static int carNow;//描画する車番を指定

    public AudioClip buttonSound;
    public AudioClip buttonSound2;

    /// <summary>
    /// Holds the race index. It selects an entry of ary, so it must lie in 0 to 69.
    /// </summary>
    public static int stage;//ステージ数用変数

    public GameObject raceNo;

    // 並び替えられる前の変数（序列は変わらない）
    int[] ary = new int[] { 0, 1, 2, 3, 4, 5, 6, 10, 11, 12, 13, 14, 15, 16, 20, 21, 22, 23, 24, 25, 26, 30, 31, 32, 33, 34, 35, 36, 40, 41, 42, 43, 44, 45, 46, 50, 51, 52, 53, 54, 55, 56, 60, 61, 62, 63, 64, 65, 66, 70, 71, 72, 73, 74, 75, 76, 80, 81, 82, 83, 84, 85, 86, 90, 91, 92, 93, 94, 95, 96 };

    void Awake()
    {
        // This is GameManager's getA, not the one in this class. The label shows the index plus
        // one, so index 0 reads RACE NO.1.
        stage = GameManager.getA();
        raceNo.GetComponent<TextMeshProUGUI>().text = "RACE NO." + (stage + 1);
        Debug.Log("Tuuka");

        // This is a Fisher–Yates shuffle: each step swaps slot n with a random slot from 0 to n,
        // so every order is equally likely. A new Random is made on each Awake, so each load draws
        // a new order.
        System.Random rng = new System.Random();
        int n = ary.Length;
        while (n > 1)
        {
            n--;
            int k = rng.Next(n + 1);
            int t = ary[k];
            ary[k] = ary[n];
            ary[n] = t;
        }
        // These keys are rewritten on every Awake and are not read back here. The pick below uses
        // this shuffle's ary[stage].
        PlayerPrefs.SetInt("Stage1", ary[0]);
        PlayerPrefs.SetInt("Stage2", ary[1]);
        PlayerPrefs.SetInt("Stage3", ary[2]);
        PlayerPrefs.SetInt("Stage4", ary[3]);
        PlayerPrefs.SetInt("Stage5", ary[4]);
        Debug.Log(ary[0]);
        Debug.Log(ary[1]);
        Debug.Log(ary[2]);
        Debug.Log(ary[3]);
        Debug.Log(ary[4]);

        // The units digit is the course, 0 to 6. The tens digit t gives car t/2 and situation t%2.
        // For example, 53 gives course 3, situation 1 and car 2; 20 gives course 0, situation 0
        // and car 1.
        if (ary[stage] >= 10 && ary[stage] < 20){
            courseNow = ary[stage] - 10;
            courseSitNow = 1;
            carNow = 0;
        }else if (ary[stage] < 10)
        {
            courseNow = ary[stage];
            courseSitNow = 0;
            carNow = 0;
        }

        if (ary[stage] >= 20 && ary[stage] < 40)
        {
            if (ary[stage] >= 30)
            {
                courseNow = ary[stage] - 30;
                courseSitNow = 1;
                carNow = 1;
            }
            else if (ary[stage] >= 20)
            {
                courseNow = ary[stage] - 20;
                courseSitNow = 0;
                carNow = 1;
            }
        }

        if (ary[stage] >= 40 && ary[stage] < 60)
        {
            if (ary[stage] >= 50)
            {
                courseNow = ary[stage] - 50;
                courseSitNow = 1;
                carNow = 2;
            }
            else if (ary[stage] >= 40)
            {
                courseNow = ary[stage] - 40;
                courseSitNow = 0;
                carNow = 2;
            }
        }

        if (ary[stage] >= 60 && ary[stage] < 80)
        {
            if (ary[stage] >= 70)
            {
                courseNow = ary[stage] - 70;
                courseSitNow = 1;
                carNow = 3;
            }
            else if (ary[stage] >= 60)
            {
                courseNow = ary[stage] - 60;
                courseSitNow = 0;
                carNow = 3;
            }
        }

        if (ary[stage] >= 80 && ary[stage] < 100)
        {
            if (ary[stage] >= 90)
            {
                courseNow = ary[stage] - 90;
                courseSitNow = 1;
                carNow = 4;
            }
            else if (ary[stage] >= 80)
            {
                courseNow = ary[stage] - 80;
                courseSitNow = 0;
                carNow = 4;
            }
        }

        Debug.Log("CARNOW:" + carNow);

        // Passing false sets both motors to 0, so no vibration left from an earlier scene carries
        // into the race.
        PlayVibration(false);

        // currentCourse is indexed with course's length, so it must be at least as long. If
        // courseNow is past the end, every course stays hidden.
        for (int i = 0; i < course.Length; i++)//コースの描画
        {
            if (i == courseNow)
            {
                currentCourse[i].SetActive(true);
                course[i].SetActive(true);
            }
            else
            {
                currentCourse[i].SetActive(false);
                course[i].SetActive(false);
            }
        }

        // Situation is only ever 0 or 1, so this array needs two entries for one to show.
        for (int i = 0; i < courseSituation.Length; i++)
        {
            if (i == courseSitNow)
            {
                courseSituation[i].SetActive(true);
            }
            else
            {
                courseSituation[i].SetActive(false);
            }
        }

        // Car numbers run from 0 to 4, so this array needs five entries for every pick to show.
        for (int i = 0; i < car.Length; i++)//自動車の描画
        {
            if (i == carNow)
            {
                car[i].SetActive(true);
            }
            else
            {
                car[i].SetActive(false);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Joystick1Button0) || Input.GetKeyDown("r")) //メインボタンを押したら発動
        {
            AudioSource.PlayClipAtPoint(buttonSound, transform.position);
            // ToMain runs 0.6 s later, found by its string name. A second press in that time
            // queues another load.
            Invoke("ToMain", 0.6f);
        }

        if (Input.GetKeyDown(KeyCode.Joystick1Button1) || Input.GetKeyDown("e")) //メインボタンを押したら発動
        {
            AudioSource.PlayClipAtPoint(buttonSound2, transform.position);
            // Clears the five saved stage keys before quitting. The next Awake writes them again.
            PlayerPrefs.DeleteKey("Stage1");
            PlayerPrefs.DeleteKey("Stage2");
            PlayerPrefs.DeleteKey("Stage3");
            PlayerPrefs.DeleteKey("Stage4");
            PlayerPrefs.DeleteKey("Stage5");
            Invoke("End", 0.6f);
        }
    }


    /// <summary>
    /// courseNowゲッター
    /// </summary>
    public static int getA()
    {
        // Static fields outlive the scene, so these getters return the last Awake's picks until
        // the next one runs.
        return courseNow;
    }

    /// <summary>
    /// courseSitNowゲッター
    /// </summary>
    public static int getB()
    {
        return courseSitNow;
    }

    /// <summary>
    /// carNowゲッター
    /// </summary>
    public static int getC()
    {
        return carNow;
    }

    private void ToMain()
    {
        SceneManager.LoadScene("Main");
    }

    private void End()
    {
         Application.Quit();
    }

    /// <summary>
    /// パッド振動用メソッド
    /// </summary>
    /// <param name="i_enabled">振動のON/OFF</param>
    public void PlayVibration(bool i_enabled)
    {
        // Both motors get the same strength: 0.05 when enabled, 0 when disabled.
        float intensity = i_enabled ? 0.05f : 0f;
        GamePad.SetVibration(PlayerIndex.One, intensity, intensity);
    }
}
