/*
 * Moves the title camera along a spherical arc from the sunrise marker to the sunset marker over
 * journeyTime seconds, turning its yaw from 30 to -30 degrees.
 */
using UnityEngine;

public class TitleScreenCameraScript : MonoBehaviour {
	
	public Transform sunrise;
	public Transform sunset;
	 
	float startTime;
	Vector3 startAng, endAng;
	public float journeyTime = 1.0F;
	 
	void Start() {
		startTime = Time.time;
	 
		startAng = new Vector3 (40.0f, 30.0f, 0.0f);
		endAng = new Vector3 (40.0f, -30.0f, 0.0f);
	 
		sunrise.renderer.enabled = false;
		sunset.renderer.enabled = false;
		
	}
	 
	void Update() {
		
		// Arc centre: 0.075 of the markers' summed positions, lowered one unit.
		Vector3 c = ( sunrise.position + sunset.position ) *0.075f;
		c -= Vector3.up;
		Vector3 rRel = sunrise.position - c;
		Vector3 sRel = sunset.position - c;
		 
		float d = ( Time.time - startTime ) / journeyTime;
		transform.position = Vector3.Slerp( rRel, sRel, d );
		transform.position += c;
		transform.eulerAngles = Vector3.Lerp( startAng, endAng, d);
		
	}
}
