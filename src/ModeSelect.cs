/*
 * Mode select menu. Career and TimeAttack set two static flags, which keep their values across
 * scene loads, and after a 0.6 s delay load the Basement or Select scene. Other scenes read these
 * flags through getA and getB or write them directly.
 */
using Cursor = UnityEngine.Cursor;
using UnityEngine;
using XInputDotNetPure;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ModeSelect : MonoBehaviour
{
    public static int careerOK = 0;
    public static int timeAttackOK = 0;
    Button career;
    Button timeAttack;
    //ボタンを押したときのSE
    public AudioClip buttonSound;
    private AudioSource audioSource;
    // Start is called before the first frame update
    void Start()
    {
        // Hides the mouse cursor, stops vibration and focuses the career button, so a controller
        // can use the menu.
        Cursor.visible = false;
        audioSource = GetComponent<AudioSource>();
        PlayVibration(false);
        career = GameObject.Find("CareerMode").GetComponent<Button>();
        timeAttack = GameObject.Find("TimeAttackMode").GetComponent<Button>();
        career.Select();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Career()
    {
        audioSource.PlayOneShot(buttonSound);
        // Only one of the two flags is ever 1.
        careerOK = 1;
        timeAttackOK = 0;

        // The delay lets the click sound start before the scene changes.
        Invoke("ToCareer", 0.6f);
    }

    public void TimeAttack()
    {
        audioSource.PlayOneShot(buttonSound);
        timeAttackOK = 1;
        careerOK = 0;

        Invoke("Select", 0.6f);
    }

    public void GameEnd()
    {
        audioSource.PlayOneShot(buttonSound);
        // The application quits right after the sound starts.
        Application.Quit();
    }
    public static int getA()
    {
        return careerOK;
    }

    public static int getB()
    {
        return timeAttackOK;
    }
    void ToCareer()
    {
        SceneManager.LoadScene("Basement");
    }
    void Select()
    {
        SceneManager.LoadScene("Select");
    }

    public void PlayVibration(bool i_enabled)
    {

        // Same vibration logic as GameStart: 0.05 on both motors, or off.
        float power = i_enabled ? 0.05f : 0f;

        GamePad.SetVibration(PlayerIndex.One, power, power);
    }
}
