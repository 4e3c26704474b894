using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The Menu scene's script, where the game starts: loads the saves once a launch, opens the story
/// screen or the power-up panel when a stage or the cutscene asked for it, and starts story and
/// arcade levels.
/// </summary>
public class MenuScript : MonoBehaviour {
	public GameObject StoryScreen;
	public GameObject PowerUpPanel;

	void Start () {
		if (GlobalVariables.firstRun) {
			GlobalVariables.Load ();
			GlobalVariables.Load2 ();
			GlobalVariables.Load3 ();
			GlobalVariables.Load4 ();
			GlobalVariables.firstRun = false;
		}
		if (GlobalVariables.loadStoryScreen) {
			StoryScreen.SetActive (true);
			GlobalVariables.loadStoryScreen = false;
		}
		if (GlobalVariables.enablePowerUpPanel) {
			PowerUpPanel.SetActive (true);
			GlobalVariables.enablePowerUpPanel = false;
		}
	}

	/// <summary>
	/// A locked level does not start. The saved stage is resumed only in the saved level; the intro
	/// cutscene plays first until it has been seen.
	/// </summary>
	public void PlayStory (int level) {
		bool unlocked = level == 1 || GlobalVariables.allLevelUnlocked
			|| (level == 2 && GlobalVariables.level2Unlocked) || (level == 3 && GlobalVariables.level3Unlocked)
			|| (level == 4 && GlobalVariables.level4Unlocked) || (level == 5 && GlobalVariables.level5Unlocked)
			|| (level == 6 && GlobalVariables.level6Unlocked);
		if (!unlocked) {
			return;
		}
		GlobalVariables.isArcadeMode = false;
		GamePlay.level = level;
		if (level == GlobalVariables.level) {
			GamePlay.stage = GlobalVariables.stage;
		} else {
			GamePlay.stage = 1;
		}
		if (GlobalVariables.firstStoryMode) {
			SceneManager.LoadScene ("IntroCutScene");
		} else {
			SceneManager.LoadScene ("Level" + level);
		}
	}

	public void PlayArcade () {
		GlobalVariables.isArcadeMode = true;
		GlobalVariables.currentScore = 0;
		GamePlay_KidMode.level = 1;
		SceneManager.LoadScene ("Level1_ArcadeMode");
	}
}
