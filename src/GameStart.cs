/*
 * Title screen. Button 0 or "r" goes to the mode select scene and button 1 or "e" quits, each 0.6
 * s after a click sound. The "c", "n" and "m" keys clear saved PlayerPrefs data.
 */
using UnityEngine;
using XInputDotNetPure;
using UnityEngine.SceneManagement;

public class GameStart : MonoBehaviour
{
    public AudioClip button;
    // Start is called before the first frame update
    void Start()
    {
        // Turns controller vibration off when the title loads.
        PlayVibration(false);

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Joystick1Button0) || Input.GetKeyDown("r"))
        {
            AudioSource.PlayClipAtPoint(button, transform.position);
            // The 0.6 s Invoke delay lets the clip start before the scene changes.
            Invoke("GStart", 0.6f);

        }

        if (Input.GetKeyDown(KeyCode.Joystick1Button1) || Input.GetKeyDown("e"))
        {
            AudioSource.PlayClipAtPoint(button, transform.position);
            Invoke("Quit", 0.6f);
        }

        if (Input.GetKeyDown("c"))
        {
            // Wipes every saved key.
            PlayerPrefs.DeleteAll();
        }
        if (Input.GetKeyDown("n"))
        {
            // Clears only the car keys and car points. The "m" branch below clears only course
            // progress and the current car.
            PlayerPrefs.DeleteKey("No2_Car");
            PlayerPrefs.DeleteKey("No3_Car");
            PlayerPrefs.DeleteKey("CarPoint");
        }
        if (Input.GetKeyDown("m"))
        {
            PlayerPrefs.DeleteKey("CourseNow");
            PlayerPrefs.DeleteKey("CourseSituationNow");
            PlayerPrefs.DeleteKey("CurrentCar");
        }

    }

    private void GStart()
    {
        SceneManager.LoadScene("ModeSelect");
    }

    private void Quit()
    {
        Application.Quit();
    }

    public void PlayVibration(bool i_enabled)
    {

        // Both motors get the same strength: 0.05 when enabled, otherwise 0, which stops
        // vibration.
        float power = i_enabled ? 0.05f : 0f;

        GamePad.SetVibration(PlayerIndex.One, power, power);
    }

}
