/*
 * Runs one timed day before a race. Start hides the player and shows the select window, and
 * DayBegin, called from the begin button, starts play. Each frame, Update refreshes the four
 * multipliers while the status panel is open, then does nothing more until the day has begun.
 * After that it handles, in order, the game-over retry and quit buttons, the select-window toggle
 * and a 90-second countdown that beeps once per second. At zero it calls OpenStatus, which also
 * clears dayBegin, and StatusOff then loads the career race. GetParts1 to GetParts4 raise the
 * static multipliers add1 to add4, which keep their values across scene loads.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager2 : MonoBehaviour
{
    public AudioClip enemyLevelUpSound;
    AudioSource audioSource;
    public GameObject status1Text;
    public GameObject status2Text;
    public GameObject status3Text;
    public GameObject status4Text;
    /// <summary>
    /// These are static, so every collected part raises them for the rest of the run, across scene
    /// loads. They start at 1, which shows as "x1.0".
    /// </summary>
    public static float add1=1;
    public static float add2 = 1;
    public static float add3 = 1;
    public static float add4 = 1;
    public GameObject statusPanel;
    public AudioClip buttonSound;
    public GameObject gameOverText;
    public GameObject retryText;
    public GameObject quitText;
    public AudioClip openStatusSound;
    public Button statusButton;
    public GameObject healEffect;
    public GameObject player;
    public GameObject selectWindow;
    public Button selectButton;
    public GameObject mainCamera;
    public GameObject dayBeginPanel;
    public Button beginButton;
    public float timeRemaining = 90f;
    /// <summary>
    /// Kept one second below timeRemaining. Each time the countdown passes it, a beep plays and it
    /// drops by one (89, 88, ...), so the beeps come once per second.
    /// </summary>
    private float nextBeepTime = 89f;
    public TextMeshProUGUI countdownText;
    public AudioSource beepSound;
    public AudioClip beepEndSound;
    /// <summary>
    /// Gates all of Update except the status refresh. DayBegin sets it and OpenStatus clears it.
    /// </summary>
    private bool dayBegin = false;
    private bool beepEndOnce = false;
    private bool selectOn = false;
    /// <summary>
    /// Set for 0.6 s after a part is collected, so touches in that window add nothing.
    /// </summary>
    private bool getParts = false;
    private bool gameOverOK = false;
    /// <summary>
    /// Debounce shared by the game-over buttons and the select toggle. The toggle resets it through
    /// ButtonDelay after 1 s. The game-over buttons leave it set, so only one of retry or quit can
    /// ever start.
    /// </summary>
    private bool buttonOnce = false;
    private Animator anim;
    private bool statusOn=false;
    private SphereCollider terminalSphere;
    private bool terminalExit = false;
    /// <summary>
    /// Set once at time-up, so the countdown block runs its end branch only once.
    /// </summary>
    private bool questEnd = false;
    /// <summary>
    /// Static flags read through getA/getB; GoToRace and TimeAttack set ModeSelect's flags of the
    /// same names instead, since those are the ones the race reads.
    /// </summary>
    public static int careerOK = 0;
    public static int timeAttackOK = 0;
    // Start is called before the first frame update
    void Start()
    {
        mainCamera.GetComponent<ThirdPersonCameraWithLockOn.ThirdPersonCamera>().enabled = false;
        selectWindow.SetActive(true);
        player.SetActive(false);
        statusPanel.SetActive(false);
        gameOverText.SetActive(false);
        healEffect.SetActive(false);
        audioSource = GetComponent<AudioSource>();
        beginButton.Select();
    }

    // Update is called once per frame
    void Update()
    {
        if (statusOn)
        {
            // Format "f1" rounds to one decimal: an add1 of 2.37 shows as "x2.4".
            status1Text.GetComponent<TextMeshProUGUI>().text = "x" + add1.ToString("f1");
            status2Text.GetComponent<TextMeshProUGUI>().text = "x" + add2.ToString("f1");
            status3Text.GetComponent<TextMeshProUGUI>().text = "x" + add3.ToString("f1");
            status4Text.GetComponent<TextMeshProUGUI>().text = "x" + add4.ToString("f1");

        }
        if (!dayBegin)
        {
            return;
        }
        if (gameOverOK)
        {

            // Button 2 retries and button 3 quits. The 5 s delay lets the "Select" animation on
            // the chosen text play before the scene changes.
            if (Input.GetKeyDown(KeyCode.Joystick1Button2) && !buttonOnce)
            {
                buttonOnce = true;
                audioSource.PlayOneShot(buttonSound);
                anim = retryText.GetComponent<Animator>();
                anim.SetBool("Select", true);
                Invoke("Retry", 5.0f);
            }
            if (Input.GetKeyDown(KeyCode.Joystick1Button3) && !buttonOnce)
            {
                buttonOnce = true;
                audioSource.PlayOneShot(buttonSound);
                anim = quitText.GetComponent<Animator>();
                anim.SetBool("Select", true);
                Invoke("End", 5.0f);
            }
            // While the game is over, the select toggle and the countdown are frozen.
            return;
        }

        //select
        if (Input.GetKeyDown(KeyCode.Joystick1Button6) && !buttonOnce && !selectOn)
        {
            // Opening the select window hides the player and turns off the camera script, so the
            // player cannot move behind the menu.
            buttonOnce = true;
            selectOn = true;
            mainCamera.GetComponent<ThirdPersonCameraWithLockOn.ThirdPersonCamera>().enabled = false;
            player.SetActive(false);
            selectWindow.SetActive(true);
            selectButton.Select();
            Invoke("ButtonDelay", 1f);
        }
        // The open branch above sets buttonOnce first, so this close branch cannot fire in the
        // same frame even though both test the same key.
        if (Input.GetKeyDown(KeyCode.Joystick1Button6) && !buttonOnce && selectOn)
        {
            buttonOnce = true;
            selectOn = false;
            player.SetActive(true);
            mainCamera.GetComponent<ThirdPersonCameraWithLockOn.ThirdPersonCamera>().enabled = true;
            selectWindow.SetActive(false);
            Invoke("ButtonDelay", 1f);
        }

        //timer
        if (!questEnd)
        {

            countdownText.gameObject.SetActive(true);
            if (timeRemaining > 0f)
            {

                // The countdown runs only while dayBegin is true, so it pauses while the select
                // window is opened with button 6? No: the select toggle leaves dayBegin alone, so
                // time keeps running while that window is open.
                timeRemaining -= Time.deltaTime;
                if (timeRemaining <= nextBeepTime)
                {
                    beepSound.Play();
                    nextBeepTime--; // 次のビープ音の時間を一つ前に設定
                }
                DisplayTime(timeRemaining);
            }

            else if (!questEnd)
            {
                questEnd = true;
                timeRemaining = 0f;
                if (!beepEndOnce)
                {
                    beepEndOnce = true;
                    // Played at the camera position with volume 0.3, independent of this object's
                    // AudioSource.
                    AudioSource.PlayClipAtPoint(beepEndSound, mainCamera.transform.position, 0.3f);
                    // OpenStatus clears dayBegin, so from the next frame Update stops before this
                    // block.
                    OpenStatus();
                }
                Invoke("Return", 3f);
                Debug.Log("Time's up!");
                
            }
        }
    }

    /// <summary>
    /// The extra second makes the display round up. With 59.4 s left, 60.4 gives minutes 1 and
    /// seconds 0, shown as "01:00". With 0.5 s left it shows "00:01", so "00:00" appears only at
    /// the end.
    /// </summary>
    void DisplayTime(float timeToDisplay)
    {
        // 表示する時間を計算する
        timeToDisplay += 1f;
        float minutes = Mathf.FloorToInt(timeToDisplay / 60f);
        float seconds = Mathf.FloorToInt(timeToDisplay % 60f);

        // 時間を表示する
        countdownText.text = string.Format("{0:00}:{1:00}", minutes, seconds);

    }
    public bool BeginD()
    {
        return dayBegin;
    }

    public void AddExpEnemy1(float exp)
    {

        add1 = add1 + exp;
    }
    public void AddExpEnemy2(float exp)
    {

        add2 = add2 + exp;
    }
    public void AddExpEnemy3(float exp)
    {

        add3 = add3 + exp;
    }
    public void AddExpEnemy4(float exp)
    {

        add4 = add4 + exp;
    }


    /// <summary>
    /// Hooked to the begin button. It is the only place that sets dayBegin, so the countdown starts
    /// here.
    /// </summary>
    public void DayBegin()
    {
        audioSource.PlayOneShot(buttonSound);
        dayBegin = true;
        player.SetActive(true);
        mainCamera.GetComponent<ThirdPersonCameraWithLockOn.ThirdPersonCamera>().enabled = true;
        selectWindow.SetActive(false);
    }

    /// <summary>
    /// Each touch adds a random 0.5 to 3.0 to one multiplier. The getParts lock is shared by all
    /// four variants, so any pickup blocks the others for 0.6 s.
    /// </summary>
    public void GetParts1()
    {
        if (!getParts)
        {
            getParts = true;
            AddExpEnemy1(Random.Range(0.5f, 3f));
            Invoke("PartD", 0.6f);
        }

    }
    public void GetParts2()
    {
        if (!getParts)
        {
            getParts = true;
            AddExpEnemy2(Random.Range(0.5f, 3f));
            Invoke("PartD", 0.6f);
        }

    }
    public void GetParts3()
    {
        if (!getParts)
        {
            getParts = true;
            AddExpEnemy3(Random.Range(0.5f, 3f));
            Invoke("PartD", 0.6f);
        }

    }
    public void GetParts4()
    {
        if (!getParts)
        {
            getParts = true;
            AddExpEnemy4(Random.Range(0.5f, 3f));
            Invoke("PartD", 0.6f);
        }

    }
    private void PartD()
    {
        getParts = false;
    }
    public static int getA()
    {
        return careerOK;
    }

    public static int getB()
    {
        return timeAttackOK;
    }

    /// <summary>
    /// The statusOn guard makes this run once per opening. Clearing dayBegin stops the game-over,
    /// select and countdown handling until another scene loads.
    /// </summary>
    public void OpenStatus()
    {
        if (!statusOn)
        {
            statusOn = true;
            dayBegin = false;
            mainCamera.GetComponent<ThirdPersonCameraWithLockOn.ThirdPersonCamera>().enabled = false;
            player.SetActive(false);
            audioSource.PlayOneShot(openStatusSound);
            statusPanel.SetActive(true);
            statusButton.Select();


        }

    }

    /// <summary>
    /// Clearing statusOn stops the multiplier refresh. The race scene loads 2 s later.
    /// </summary>
    public void StatusOff()
    {
        audioSource.PlayOneShot(buttonSound);
        statusOn = false;
        Save();
        Invoke("GoToRace", 2.0f);
    }

    public void GCountPlus()
    {
        GameOver();
    }

    /// <summary>
    /// Runs only once. Update's retry and quit branch also needs dayBegin, so it responds only
    /// while the day is running.
    /// </summary>
    void GameOver()
    {
        if (!gameOverOK)
        {
            gameOverOK = true;
            gameOverText.SetActive(true);
            mainCamera.GetComponent<ThirdPersonCameraWithLockOn.ThirdPersonCamera>().enabled = false;
            player.SetActive(false);

        }
    }
    /// <summary>
    /// Adds 5 HP to the player's SimplePlayerHealth and shows the heal effect for 1.3 s.
    /// </summary>
    public void GetPotion()
    {
        healEffect.SetActive(true);
        player.GetComponent<SimplePlayerHealth>().HPPlus(5f);
        Invoke("HealD", 1.3f);
    }

    private void HealD()
    {
        healEffect.SetActive(false);
    }
    void Retry()
    {
        //retry
        SceneManager.LoadScene("Basement");
    }
    void End()
    {
        Application.Quit();
    }
    /// <summary>
    /// Sets ModeSelect's static flags, which survive the scene load, to mark career mode.
    /// </summary>
    public void GoToRace()
    {
        ModeSelect.careerOK = 1;
        ModeSelect.timeAttackOK = 0;
        SceneManager.LoadScene("CareerMode");
        
    }

    /// <summary>
    /// Loads the scene straight away, with no delay like ModeSelect.TimeAttack uses.
    /// </summary>
    public void TimeAttack()
    {
        audioSource.PlayOneShot(buttonSound);
        ModeSelect.timeAttackOK = 1;
        ModeSelect.careerOK = 0;
        SceneManager.LoadScene("Select");

    }
    private void Save()
    {
        
        
    }
    private void Load()
    {
    }
    /// <summary>
    /// Called 1 s after a select toggle, so holding or repeating button 6 cannot flip the window
    /// every frame.
    /// </summary>
    private void ButtonDelay()
    {
        buttonOnce = false;
    }

}
