// Replacement for Realistic Car Controller's car controller: speed (km/h) and engine RPM from the throttle and brake axes, car driven forward through its Rigidbody.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float maxspeed = 240f;   // km/h

    public float speed;             // km/h
    public float engineRPM;

    const float acceleration = 40f;        // km/h gained per second at full throttle
    const float brakeDeceleration = 120f;  // km/h lost per second at full brake
    const float rollingDrag = 10f;         // km/h lost per second with no throttle
    const float minEngineRPM = 800f;
    const float maxEngineRPM = 7000f;

    Rigidbody rigid;

    void Awake()
    {
        rigid = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        // Throttle: stick up or trigger forward; brake: stick down or trigger back.
        float vertical = Input.GetAxisRaw("Vertical");
        float trigger = Input.GetAxisRaw("L_R_Trigger");
        float throttle = Mathf.Clamp(Mathf.Max(vertical, trigger), 0f, 1f);
        float brake = Mathf.Clamp(-Mathf.Min(vertical, trigger), 0f, 1f);

        // The speed the body really has, so a hit that stops the Rigidbody stops the car.
        speed = Vector3.Dot(rigid.velocity, transform.forward) * 3.6f;
        float change = throttle * acceleration - brake * brakeDeceleration - (1f - throttle) * rollingDrag;
        speed = Mathf.Clamp(speed + change * Time.deltaTime, 0f, maxspeed);
        engineRPM = Mathf.Lerp(minEngineRPM, maxEngineRPM, speed / maxspeed);

        rigid.velocity = transform.forward * (speed / 3.6f);
    }
}
