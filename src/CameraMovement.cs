using UnityEngine;

/// <summary>
/// Follows the ball or its holder at offsets captured in setNewCamPos. init and setNewCamPos must
/// run before FixedUpdate.
/// </summary>
public class CameraMovement : MonoBehaviour {
	private GameSetup mainScript;
	public Transform target;
	Vector3 relCameraPos;
	Vector3 relPassCameraPos;
	float relCameraPosMag;
	Vector3 newPos;
	public float smooth = 5.5f;
	float shakeMagn;
	float shakeDur;
	float shakeSmooth;
	bool doShake = false;
	bool continuousShake;
	Vector3 shakeSmoothV = Vector3.zero;
	float shakeTime;

	public void init(){
		mainScript = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameSetup>();
		doShake = false;
	}
	
	public void setNewCamPos(float ballOnPos){
	  // Starts 8 units up and 9 behind the ball spot.
	  transform.position = new Vector3(0,8,ballOnPos-9); //init position when play begins
	  Vector3 losCameraPos = new Vector3(mainScript.ballOnHash,0,mainScript.ballOn); //position on line where play begins
      relCameraPos = transform.position - losCameraPos; //position of camera relative to LOS
	  relCameraPosMag = relCameraPos.magnitude;
	  // Offset to a point 40 units downfield, used for far views.
	  relPassCameraPos = transform.position - (losCameraPos + Vector3.forward*40); // rel position of camera to ball at end of field
	}
	
	void FixedUpdate () {
		target = setCamTargetTrans();
		Vector3 normalPos = target.position + relCameraPos; // relative pos to target on normal cam
		Vector3 topDownPos = target.position + Vector3.up * (relCameraPosMag) + Vector3.forward * 14.1f; // top down cam approx 10 yds back
		Vector3 passCameraPos = target.position + relPassCameraPos; // rel pos to target when far downfield
		Vector3 playOverPos = Vector3.Lerp (passCameraPos,topDownPos,.6f); // blend pos between far downfield and top down view
		Vector3 closeUpPos = target.position + relCameraPos*.5f; // half normal rel pos, closer view
		// Subtracting (0,-3,7) lifts the view 3 units and pulls it 7 back.
		Vector3 announceTackle = playOverPos - new Vector3(0,-3,7); // announceTackle
		
		// A shake overrides every framing mode. Afterwards the position still eases toward the
		// last newPos.
		if(doShake){
             // e.g. duration 0.5 with 0.25 left shakes at half magnitude.
             float sMagn = shakeTime/shakeDur; // shake magnitude falls off over time
			Vector3 shakePos = transform.position + Random.insideUnitSphere*shakeMagn*sMagn;
            transform.position = Vector3.SmoothDamp(transform.position, shakePos, ref shakeSmoothV, shakeSmooth);
			shakeTime -= Time.deltaTime;
			if(shakeTime < 0){doShake = false;}
		}else if(mainScript.turnover || mainScript.ballState == 6){
			newPos = announceTackle;
		}else if(!mainScript.playActive){
			newPos = normalPos;
		}else if(mainScript.ballHolder != null && !mainScript.convergeOnBall){
		  newPos = playOverPos;
		}else{
		  newPos = closeUpPos;
		}
		
		// The easing factor is smooth × deltaTime: at 5.5 and a 0.02 s step it closes 11% of the
		// gap per tick.
		transform.position = Vector3.Lerp(transform.position, newPos , smooth*Time.deltaTime);
			
		SmoothLookAt();
	}
	
	/// <summary>
	/// The ball holder takes priority; otherwise the camera follows the ball itself.
	/// </summary>
	Transform setCamTargetTrans(){
		if(mainScript.ballHolder != null){
			return mainScript.ballHolder.transform;
		}
		return mainScript.ball.transform;
	}
	
	public void resetCamera(){
		transform.position = new Vector3(mainScript.ballOnHash+.1f,8.2f,mainScript.ballOn-8.5f);
	}
	
	public float GetXRotation(){
		return transform.eulerAngles.x;
	}
	
	public float GetYRotation(){
		return transform.eulerAngles.y;
	}
	
	public void shakeOnce(float magnitude, float duration, float smoothing){
		shakeMagn = magnitude;
		shakeDur = duration;
		shakeTime = shakeDur;
		shakeSmooth = smoothing;
		doShake = true;
		
	}
	
	void SmoothLookAt() {
	  Vector3 relativePos = target.position - transform.position;
	  Quaternion rotation = Quaternion.LookRotation(relativePos, Vector3.up);
	  transform.rotation = Quaternion.Lerp(transform.rotation, rotation, smooth * Time.deltaTime);
	}
}
