/*
 * Marks where a pass will land: it places the marker at full opacity and plays its animation,
 * fades it each frame while the throw-location animation runs, and parks it at x 1000 on Hide.
 */
using UnityEngine;

public class LandingSpotScript : MonoBehaviour
{
	public void ShowPassLocation(Vector3 pos)
	{
		// Alpha is reset to 1 because Update leaves it faded from the last throw.
		base.renderer.material.color = new Color(1f, 1f, 1f, 1f);
		base.transform.position = pos;
		base.animation.Play();
	}

	public void Hide()
	{
		base.animation.Stop();
		base.transform.position = new Vector3(1000f, 0f, 0f);
	}

	private void Update()
	{
		if (base.animation.IsPlaying("ThrowLocationAnimation"))
		{
			Color color = base.renderer.material.color;
			// 0.038 a frame takes about 27 frames to reach transparent.
			color.a -= 0.038f;
			base.renderer.material.color = color;
		}
	}
}
