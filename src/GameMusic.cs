using UnityEngine;


public class GameMusic : MonoBehaviour
{
    private AudioSource audioS;
    private GameObject gameManager;
    private GameManager manager;
    public AudioClip[] audioC;
    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.Find("GameManager");
        manager = gameManager.GetComponent<GameManager>();

        audioS = this.GetComponent<AudioSource>();
        // The integer Range excludes its upper bound, so every clip can be chosen; an empty array
        // throws here.
        audioS.clip = audioC[Random.Range(0, audioC.Length)];
        audioS.Play();

    }

    // Update is called once per frame
    void Update()
    {
        //pause
        if (Input.GetKeyDown(KeyCode.Joystick1Button4) && !manager.gameOver || Input.GetKeyDown("m") && !manager.gameOver)
        {
            // Disabling the AudioSource silences it, and enabling it again restarts play from the
            // beginning.
            audioS.enabled = !audioS.enabled;
        }
    }
}
