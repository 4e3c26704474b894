using UnityEngine;

/// <summary>
/// Opens the pause panel when GamePlay's Timer sees Escape held.
/// </summary>
public class PauseMenuScript : MonoBehaviour {

	/// <summary>
	/// Enabling the panel's Animator plays its opening; the game pauses as it does on the stage
	/// and death panels.
	/// </summary>
	public void EnableAnimator (Animator anim) {
		anim.enabled = true;
		Time.timeScale = 0;
		AudioListener.pause = true;
	}
}
