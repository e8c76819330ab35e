using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Time attack menu: the player picks the course, the direction and the car, then starts the race.
/// The choice is kept in static fields, so the Main scene reads it through getA, getB and getC.
/// </summary>
public class Select : MonoBehaviour
{
    static int direction;//0 = normal, 1 = reverse
    static int course;//0..6
    static int car;//0..4

    /// <summary>
    /// Selected at start so a gamepad can navigate the buttons.
    /// </summary>
    public Button firstButton;
    public TextMeshProUGUI choiceText;
    // Played on every accepted button press.
    public AudioClip buttonSound;
    private AudioSource audioSource;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        // A car kept from an earlier visit goes back to car 0 if its unlock has been deleted since.
        if (!CarOpen(car))
        {
            car = 0;
        }
        firstButton.Select();
        ShowChoice();
    }

    /// <summary>
    /// Course buttons: number 0..6.
    /// </summary>
    public void Course(int number)
    {
        audioSource.PlayOneShot(buttonSound);
        course = number;
        ShowChoice();
    }

    /// <summary>
    /// Switches between the normal and the reverse direction.
    /// </summary>
    public void Direction()
    {
        audioSource.PlayOneShot(buttonSound);
        direction = 1 - direction;
        ShowChoice();
    }

    /// <summary>
    /// Car buttons: number 0..4. A locked car is refused and the previous car stays chosen.
    /// </summary>
    public void Car(int number)
    {
        if (!CarOpen(number))
        {
            return;
        }
        audioSource.PlayOneShot(buttonSound);
        car = number;
        ShowChoice();
    }

    /// <summary>
    /// The scene load waits 0.6 seconds so the button sound can play before the scene changes.
    /// </summary>
    public void Race()
    {
        audioSource.PlayOneShot(buttonSound);
        Invoke("ToMain", 0.6f);
    }

    /// <summary>
    /// Car 0 is always open; cars 1..4 open when GameManager.GameOver has saved No2_Car..No5_Car as 1.
    /// </summary>
    bool CarOpen(int number)
    {
        if (number == 0)
        {
            return true;
        }
        return PlayerPrefs.GetInt("No" + (number + 1) + "_Car") == 1;
    }

    /// <summary>
    /// Named as the race's result texts name them: course A..G, -1 normal, -2 reverse.
    /// </summary>
    void ShowChoice()
    {
        choiceText.text = "COURSE " + (char)('A' + course) + "-" + (direction + 1) + "  CAR " + (car + 1);
    }

    private void ToMain()
    {
        SceneManager.LoadScene("Main");
    }

    /// <summary>
    /// Direction getter: 1 = reverse.
    /// </summary>
    public static int getA()
    {
        return direction;
    }

    /// <summary>
    /// Course getter: 0..6.
    /// </summary>
    public static int getB()
    {
        return course;
    }

    /// <summary>
    /// Car getter: 0..4.
    /// </summary>
    public static int getC()
    {
        return car;
    }
}
