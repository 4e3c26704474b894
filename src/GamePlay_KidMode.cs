using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives one arcade stage, GamePlay's twin in the scenes Level1_ArcadeMode to Level6_ArcadeMode:
/// picks a word for the static level, lays the 27 letter pickups on GamePlay's grid slots, checks
/// touches against the next expected letter, and on the last one scores the stage into
/// GlobalVariables.currentScore through Scoring_ArcadeMode.
/// </summary>
public class GamePlay_KidMode : MonoBehaviour {
	public string word;
	public static string current;
	public int i;
	public Text TimeText;
	public Text WordText;
	public static float incrementTimer;
	public static int letterCollectedInAir;
	public static int wrongLetterTouched;
	public static int level = 1;
	public bool timeFlag;
	public Transform Letter;
	public Transform Burst;
	public GameObject stageMenu;
	public GameObject DeadPanel;
	public Scoring_ArcadeMode scoring;
	public Health_Damage hs;
	public string[] setOfChars = new string[27];

	WordsScript wordsScript = new WordsScript();

	void Start () {
		canReceiveDamage = true;
		canReceiveMagicDamage = true;
		GamePlay.canReceiveDamage = false;
		if (!GlobalVariables.mute) {
			AudioListener.pause = false;
		}
		continueCount = 0;
		incrementTimer = 0;
		letterCollectedInAir = 0;
		wrongLetterTouched = 0;
		i = 0;
		wordsScript.CreateWordArray();
		wordsScript.WordComplexityList();
		if (level == 1) {
			word = wordsScript.ReturnWordWc1 ();
		} else if (level == 2) {
			word = wordsScript.ReturnWordWc2 ();
		} else if (level == 3) {
			word = wordsScript.ReturnWordWc3 ();
		} else {
			word = wordsScript.ReturnWordWc4 ();
		}
		PopulateWord ();
		for (int t = 0; t < 27; t++) {
			Letter.gameObject.name = setOfChars [t];
			Letter.FindChild ("Text").gameObject.GetComponent<TextMesh> ().text = setOfChars [t];
			Instantiate (Letter, GamePlay.positionArray [t], Quaternion.identity);
		}
		WordText.text = word;
		current = word.Substring (0, 1);
		// The clock's first tick comes before timeFlag is set, so it counts from the next second.
		StartCoroutine ("Timer");
		timeFlag = true;
	}

	IEnumerator Timer() {
		while (true){
			if(timeFlag){
				incrementTimer += 1;
			}
			TimeText.text = "Time : " + incrementTimer.ToString("0");
			yield return new WaitForSeconds (1);
		}
	}

	/// <summary>
	/// The word's letters first, then the alphabet from index word.Length as filler, as GamePlay's
	/// PopulateWordRandom fills the slots; then shuffled over the 27 slots.
	/// </summary>
	void PopulateWord(){
		var characters = "ABCDEFGHIJKLMNOPQRSTUVWXYZA";
		for (int t = 0; t < 27; t++) {
			if (t < word.Length) {
				setOfChars [t] = word.Substring (t, 1);
			} else {
				setOfChars [t] = characters.Substring (t, 1);
			}
		}
		for (int t = 26; t > 0; t--) {
			int oc = UnityEngine.Random.Range (0, t + 1);
			string c = setOfChars [t];
			setOfChars [t] = setOfChars [oc];
			setOfChars [oc] = c;
		}
	}

	IEnumerator OnTriggerEnter(Collider other){
		if (other.gameObject.name == current + "(Clone)") {
			// Once the word is complete current still names its last letter; a leftover copy of
			// it is then ignored.
			if (i >= word.Length) {
				yield break;
			}
			if (transform.position.y > 0.5) {
				letterCollectedInAir += 1;
			}
			i += 1;
			Instantiate(Burst, other.gameObject.transform.position, Quaternion.identity);
			Destroy(other.gameObject);
			Destroy(GameObject.FindWithTag("Burst"), 2);
			if (i < word.Length) {
				yield return new WaitForSeconds (0);
				current = word.Substring(i, 1);
			} else {
				Invoke ("StageOver", 1.0f);
			}
		} else {
			wrongLetterTouched += 1;
		}
	}

	public void StageOver(){
		timeFlag = false;
		scoring.CalculateScore ();
		stageMenu.SetActive(true);
		Time.timeScale = 0;
	}

	public void Next(){
		Time.timeScale = 1;
		level += 1;
		if (level > 6) {
			SceneManager.LoadScene ("Menu");
		} else {
			SceneManager.LoadScene ("Level" + level + "_ArcadeMode");
		}
	}

	/// <summary>
	/// Plays the same arcade level again; there is no stage to save in arcade.
	/// </summary>
	public void Restart(){
		Time.timeScale = 1;
		SceneManager.LoadScene(SceneManager.GetActiveScene ().name);
	}

	public void Dead(){
		DeadPanel.SetActive(true);
		AudioListener.pause = true;
		DeadPanel.transform.GetChild (2).GetComponent<Button>().interactable = continueCount > 0;
		Time.timeScale = 0;
	}

	public void Continue(){
		Time.timeScale = 1;
		continueCount--;
		DeadPanel.transform.GetChild (2).GetComponent<Button>().interactable = false;
		DeadPanel.SetActive (false);
		transform.position = new Vector3(5, 5, 5);
		Health_Damage.currentHealth = 1;
		hs.SetHealthColor ();
		Animator anim = GetComponent <Animator> ();
		anim.SetBool ("IsDead", false);
		if (!GlobalVariables.mute ) {
			AudioListener.pause = false;
		}
	}

	void SetDamageFalse(){
		Animator anim = GetComponent <Animator> ();
		anim.SetBool ("DamageDone", false);
		Invoke ("SetReceiveDamage", 6f);
	}
	void SetReceiveDamage(){
		canReceiveDamage = true;
	}

	public static bool canReceiveDamage = true;
	public static bool canReceiveMagicDamage = true;
	public static int continueCount = 0;
}
