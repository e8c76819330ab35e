/*
 * Moves a spawned crate along negative z at the speed of the CarMove on the Road-tagged object,
 * keeping its other velocity components, and destroys it once it passes z -2000.
 */
using UnityEngine;

public class Crate : MonoBehaviour {

	Rigidbody rb;
	GameObject green1;
	CarMove carM;
	float speedC;

	// Use this for initialization
	void Start () {
		transform.Rotate (180, -450, 90);
		rb = GetComponent<Rigidbody> ();
		green1 = GameObject.FindGameObjectWithTag ("Road");
		carM = green1.GetComponent<CarMove> ();
	}
	
	// Update is called once per frame
	void Update () {
		speedC = carM.speed;
		rb.velocity = new Vector3(rb.velocity.x, rb.velocity.y, -speedC);
		if(transform.position.z < -2000f)
		{
			Destroy (gameObject);
		}
	}

}
