/*
 * Counts how many checkpoint triggers tagged CP1 to CP4 this object enters. After each count it
 * ignores checkpoints for five seconds, so one pass isn't counted twice.
 */
using UnityEngine;

public class CarCheckPoint : MonoBehaviour
{
    public int carcheck = 0;
    private GameObject gameManager;
    private GameManager manager;
    bool enterCheck;
    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.Find("GameManager");
        manager = gameManager.GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {
        Debug.Log(other.gameObject.tag);
            // && binds tighter than ||, so every tag is paired with !enterCheck. Any of the four
            // tags adds one while the lock is open.
            if (other.gameObject.tag =="CP1" && !enterCheck || other.gameObject.tag == "CP2" && !enterCheck || other.gameObject.tag =="CP3" && !enterCheck || other.gameObject.tag == "CP4" && !enterCheck)
            {
                enterCheck = true;
                carcheck = carcheck + 1;
                // EnterCheckReset is found by its string name and reopens counting after 5
                // seconds.
                this.Invoke("EnterCheckReset", 5f);
            }
        
    }

    private void EnterCheckReset()
    {
        enterCheck = false;
    }
}
