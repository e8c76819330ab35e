/*
 * Handles an AI car finishing a race. Start finds the GameManager object by name. The car removes
 * itself once the manager's goalOnce is set, and it reports goal events to that manager. A Goal
 * trigger only counts after the car has left a Lap trigger.
 */
using UnityEngine;

public class AICarGoal : MonoBehaviour
{
    private GameObject gameManager;
    private GameManager manager;
    public int carCheck;
    /// <summary>
    /// Keeps the car from scoring its goal more than once.
    /// </summary>
    bool goalAIOnce;
    bool lapAIOnce;
    bool lapOK;
    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.Find("GameManager");
        manager = gameManager.GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if(manager.goalOnce)
        {
            Destroy(this.gameObject);
        }
    }
    void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag =="Stop")
        {
            // Removes the grandparent of whatever tagged Stop was hit, not the Stop object itself.
            Destroy(collision.gameObject.transform.parent.transform.parent.gameObject);
        }
    }
    void OnTriggerEnter(Collider other)
    {
        // Counts only the first Goal touch, and only while the manager's winAicar is still false.
        if (other.gameObject.tag == "Goal" && !goalAIOnce && !manager.winAicar && lapOK)
        {
            goalAIOnce = true;
            manager.AiCarGoal();
            Destroy(this.gameObject);
        }
        // Only the car whose name matches the manager's targetAicarname calls GameOver, and only
        // once winAicar is set.
        if (other.gameObject.tag == "Goal" && this.gameObject.name == manager.targetAicarname && manager.winAicar && lapOK)
        {
            manager.GameOver();
        }
    }

    void OnTriggerExit(Collider other)
    {
        // Only the first Lap exit counts. It arms lapOK at once and calls GoalSet two seconds
        // later.
        if(other.gameObject.tag == "Lap" && !lapAIOnce)
        {
            lapAIOnce = true;
            lapOK = true;
            // Invoke finds GoalSet by its string name, so renaming that method silently stops the
            // call.
            this.Invoke("GoalSet", 2f);
        }
    }

    void GoalSet()
    {
        manager.GoalSet();
    }
}
