/*
 * Steers the car sideways from the horizontal axis and reacts to pickups and hazards. With nonzero
 * input it clamps x, feeds the axis value to the Animator's Blend parameter, and shifts x by input
 * × 0.2. Fire triggers play a damage sound and call the manager's TimeLoss. Crate triggers play a
 * pickup sound, call TimeUp and destroy the crate.
 */
using UnityEngine;

public class CarMove2 : MonoBehaviour
{
    GameObject soundManager;
    SoundManager soundM;

    Animator anim;

    GameObject green;

    CarMove carM;

    GameObject gameManager;
    GameManager manager;

    float movePower = 0.2f;
    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.Find("GameManager");
        manager = gameManager.GetComponent<GameManager>();
        soundManager = GameObject.Find("SoundManager");
        soundM = soundManager.GetComponent<SoundManager>();
        
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        float blendCount = Input.GetAxis("Horizontal");

        // With no input the Blend parameter keeps its last value.
        if (blendCount != 0)
        {
            Vector3 pos = transform.position;
            // The clamp runs before the shift, so x can sit up to 0.2 beyond ±9. For example, 9
            // plus full input gives 9.2, and the next frame with input pulls it back to 9.
            pos.x = Mathf.Clamp(pos.x, -9, 9);
            transform.position = pos;

            anim.SetFloat("Blend", blendCount);
            transform.position = new Vector3(this.transform.position.x + blendCount * movePower, this.transform.position.y, this.transform.position.z);
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Fire")
        {
            soundM.Damage();
            manager.TimeLoss();
        }
        if (other.gameObject.tag == "Crate")
        {
            soundM.ItemGet();
            manager.TimeUp();
            // The crate is destroyed so it can't award time twice.
            Destroy(other.gameObject);
        }
    }
}
