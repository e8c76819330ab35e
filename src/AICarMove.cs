/*
 * Moves an AI car forward in steps and sidesteps nearby asteroids. Update picks a new target one
 * step ahead each time the car reaches the old one. Move then eases toward that target at 5 units
 * per second. An asteroid trigger within 3 units on x and z moves the target one step toward x =
 * 0.
 */
using UnityEngine;

public class AICarMove : MonoBehaviour
{
    Vector3 MOVEX;
    Vector3 MOVEXA;
    public float step;
    Vector3 target;
    Vector3 prevPos;
    // Start is called before the first frame update
    void Start()
    {
        MOVEX = Vector3.right * step;
        // The forward step is captured once in Start, so later turning of the car doesn't change
        // its direction.
        MOVEXA = transform.forward * step;
        target = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Exact equality works because MoveTowards returns the target itself once it is within one
        // frame's reach.
        if(transform.position == target)
        {
            SetTarget();
        }
        Move();
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Asteroid" || other.gameObject.tag == "BigAsteroid")
        {
            Vector3 AsteroidPos = other.GetComponent<MeteorMove>().meteorPoint;
            if (AsteroidPos.x - 3 < transform.position.x && AsteroidPos.x + 3 > transform.position.x && AsteroidPos.z - 3 < transform.position.z && AsteroidPos.z + 3 > transform.position.z)
            {
                // Both branches push toward x = 0. At x exactly 0 neither runs and the target is
                // left unchanged.
                if (transform.position.x < 0)
                {
                    target = transform.position + MOVEX;
                }
                else if (transform.position.x > 0)
                {
                    target = transform.position - MOVEX;
                }
            }
        }

    }

    void Move()
    {
        Debug.Log("MOVE!!");
        transform.position = Vector3.MoveTowards(transform.position, target, 5 * Time.deltaTime);
    }
    void SetTarget()
    {
        target = transform.position + MOVEXA;
    }

}
