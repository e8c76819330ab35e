/*
 * Moves a reflection probe to the camera's position mirrored in z and re-renders it every frame.
 */
using UnityEngine;

public class Reflect : MonoBehaviour {
	ReflectionProbe probe;


	void Start () {

		probe = GetComponent<ReflectionProbe> ();
	}
	void Update () {
		transform.position = new Vector3 (Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z * -1); 
		probe.RenderProbe();
	}
}
