/*
 * Direction helpers: the slope methods return the negated cosine and sine of a degree angle
 * (57.295776 is 180/π), and FaceDirection turns a rigidbody toward a ground-plane point.
 */
using UnityEngine;

public class SollaNexScript : MonoBehaviour {

	public float GetXSlope(float rotation){
		return Mathf.Cos(rotation/57.295776f) * -1;
	}

	public float GetZSlope(float rotation){
		return Mathf.Sin(rotation/57.295776f) * -1;
	}

	public void FaceDirection(GameObject objectTurning, Vector3 turnTowards){
		Vector3 xzTurnTowards = new Vector3(turnTowards.x,0,turnTowards.z);
		Vector3 relativePos = xzTurnTowards - new Vector3(objectTurning.transform.position.x,0,objectTurning.transform.position.z);
		// A zero offset gives LookRotation no direction, so the rotation stays unchanged.
		if(relativePos != Vector3.zero){
			Quaternion rotation = Quaternion.LookRotation(relativePos,Vector3.up);
			objectTurning.rigidbody.MoveRotation(rotation);
		}
	}

}
