/*
 * Runs a two-stage kick meter. After activate, Update moves the power bar up and down while
 * kickState is 1, then swings the aim bar between two angle limits while kickState is 2. Callers
 * switch stages with setKickState and read the outcome with getKickPower and getKickAngle. Both
 * bars move by a fixed step each frame.
 */
using UnityEngine;

public class KickControlScript : MonoBehaviour
{
	public GameObject kickBG;
	public GameObject powerBar;
	public GameObject aimBar;
	/// <summary>
	/// Update acts only on 1, power, and 2, aim; any other value leaves both bars still.
	/// </summary>
	private int kickState;
	private int dir;
	private float aimSpeed;

	private void Start()
	{
		this.aimSpeed = 1f;
		this.deactivate();
	}

	private void Update()
	{
		if (this.kickState == 1)
		{
			if (this.dir == 1)
			{
				// The power bar moves 3 units a frame between y −234 and −110, snapping to the
				// limit and reversing. One sweep takes about 42 frames.
				float raisedY = this.powerBar.transform.localPosition.y + 3f;
				this.powerBar.transform.localPosition = new Vector3(78f, raisedY, 0f);
				if (raisedY >= -110f)
				{
					this.dir = 2;
					this.powerBar.transform.localPosition = new Vector3(78f, -110f, 0f);
				}
			}
			else
			{
				float loweredY = this.powerBar.transform.localPosition.y - 3f;
				this.powerBar.transform.localPosition = new Vector3(78f, loweredY, 0f);
				if (loweredY <= -234f)
				{
					this.dir = 1;
					this.powerBar.transform.localPosition = new Vector3(78f, -234f, 0f);
				}
			}
		}
		else if (this.kickState == 2)
		{
			if (this.dir == 1)
			{
				// eulerAngles.z reads back in 0..360, so swinging down past 0 wraps to 359. The
				// (300, 317] window catches the −43 limit (317) without matching small positive
				// angles.
				float angleDown = this.aimBar.transform.eulerAngles.z - this.aimSpeed;
				this.aimBar.transform.eulerAngles = new Vector3(0f, 0f, angleDown);
				if (angleDown <= 317f && angleDown > 300f)
				{
					this.dir = 2;
					this.aimBar.transform.eulerAngles = new Vector3(0f, 0f, 317f);
				}
			}
			else
			{
				float angleUp = this.aimBar.transform.eulerAngles.z + this.aimSpeed;
				this.aimBar.transform.eulerAngles = new Vector3(0f, 0f, angleUp);
				// The [43, 50) window stops the upward swing at 43 but can't match wrapped values
				// near 317.
				if (angleUp >= 43f && angleUp < 50f)
				{
					this.dir = 1;
					this.aimBar.transform.eulerAngles = new Vector3(0f, 0f, 43f);
				}
			}
		}
	}

	public void setOnsideKickAngle()
	{
		// −43 reads back as 317, the same lower stop the swing uses.
		this.aimBar.transform.eulerAngles = new Vector3(0f, 0f, -43f);
	}

	public void setNormalKickAngle()
	{
		this.aimBar.transform.eulerAngles = Vector3.zero;
	}

	public void setAimSpeed(int s)
	{
		// s = 100 gives 1 degree a frame, 50 gives 2 and 0 gives 3. Values above 150 turn the
		// speed negative.
		this.aimSpeed = 1f + (100 - s) * 0.02f;
	}

	public void setKickState(int s)
	{
		this.kickState = s;
		// Every state change restarts motion in direction 1, and entering state 2 shows the aim
		// bar.
		this.dir = 1;
		if (this.kickState == 2)
		{
			NGUITools.SetActive(this.aimBar, true);
		}
	}

	public int getKickState()
	{
		return this.kickState;
	}

	public float getKickPower()
	{
		// At y −110 the offset is 0 and power is 100; at y −234 the offset is 124 and power is 0.
		// Power rises linearly with bar height between them.
		float offset = Mathf.Abs(this.powerBar.transform.localPosition.y) - 110f;
		return (124f - offset) / 1.24f;
	}

	public float getKickAngle()
	{
		// Converts to a signed angle: 317 gives 43 and 43 gives −43.
		float z = this.aimBar.transform.eulerAngles.z;
		float result = z * -1f;
		if (z > 50f)
		{
			result = 360f - z;
		}
		return result;
	}

	public void activate()
	{
		this.setKickState(1);
		// The bar starts at the bottom, so power builds up from 0.
		this.powerBar.transform.localPosition = new Vector3(78f, -234f, 0f);
		NGUITools.SetActive(this.kickBG, true);
		this.dir = 1;
	}

	public void deactivate()
	{
		// Start calls this, so the meter is hidden and idle until activate.
		this.setKickState(0);
		NGUITools.SetActive(this.kickBG, false);
	}
}
