/*
 * Follows the first object tagged Player1 through Player5 from behind. Each LateUpdate it eases
 * its yaw toward the target's yaw and its height toward the target's height plus height. It then
 * places itself distance units behind along the eased yaw and looks at a point 0.8 above the
 * target. Running in LateUpdate lets it use the target's position after that frame's movement.
 */
using UnityEngine;

public class ChaseCamera : MonoBehaviour {

	public float distance = 10f;
	public float height = 5.0F;
	public float rotationDamping;
	public float heightDamping;


	Transform target;
	GameObject player;

	void Start () {
		player = GameObject.FindGameObjectWithTag("Player1");
		if(player == null)
		{
			player = GameObject.FindGameObjectWithTag ("Player2");
		}

		if(player == null)
		{
			player = GameObject.FindGameObjectWithTag ("Player3");
		}

		if(player == null)
		{
			player = GameObject.FindGameObjectWithTag ("Player4");
		}

		if(player == null)
		{
			player = GameObject.FindGameObjectWithTag ("Player5");
		}
		target = player.transform;
	}
		
	void LateUpdate () {
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedRotationAngle2 = target.eulerAngles.x - 20;
		float wantedHeight = target.position.y + height;

		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		float currentRotationAngle2 = transform.eulerAngles.x;

		// LerpAngle takes the short way across 0/360, so moving from 350 toward 10 passes through
		// 0. A factor above 1 snaps straight to the target.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		currentRotationAngle2 = Mathf.LerpAngle(currentRotationAngle2, wantedRotationAngle2, rotationDamping * Time.deltaTime);

		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		Quaternion currentRotations = Quaternion.Euler(0 , currentRotationAngle , 0);

		transform.position = target.position;
		transform.position -= currentRotations * Vector3.forward * distance;

		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		Vector3 point = player.transform.position;
		transform.LookAt(point + new Vector3(0,0.8f,0));

	}
}
