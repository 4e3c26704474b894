using UnityEngine;

/// <summary>
/// Opens the pause panel when GamePlay's Timer sees Escape held, and closes it on Resume.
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

	/// <summary>
	/// Closes the panel and lets the game run again, as GamePlay.Continue does.
	/// </summary>
	public void Resume (Animator anim) {
		anim.enabled = false;
		Time.timeScale = 1;
		if (!GlobalVariables.mute) {
			AudioListener.pause = false;
		}
	}
}
