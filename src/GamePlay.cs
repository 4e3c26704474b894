/*
 * Runs one word-collection board: it picks a word for the static level and stage, scatters 27
 * letter pickups over fixed floor points, shows the word's tiles, then lets the player collect the
 * letters in order by touching them. The timeline is Start, then Initialize, then MakeLetters two
 * seconds later, then the ShowText flash, then AnswerText four seconds after that, then Begin one
 * second later, which starts the clock and shows the word. OnTriggerEnter moves through the word
 * using i and the static current letter. StageOver scores the board, advances stage and level, and
 * freezes time until Next, Restart or a power-up button loads a scene. Static fields such as
 * level, stage and the counters outlive scene loads, so reloading the same scene moves on to the
 * next board.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;



public class GamePlay : MonoBehaviour {
	public string word;
	/// <summary>
	/// Letter the player must touch next, taken from word at index i; OnTriggerEnter compares
	/// pickup names against it.
	/// </summary>
	public static string current;
	public int i;
	public Text TimeText;
	public Text WordText;
	/// <summary>
	/// Count of pickups on the board in the one-at-a-time spawning mode; GenerateLetters stops at
	/// 27 and each collected letter lowers it.
	/// </summary>
	public static int NoOfCharacters;
	/// <summary>
	/// Next index into setOfChars for GenerateLetters, wrapping from 27 back to 0.
	/// </summary>
	public int CharPosToDisplay;
	public static float incrementTimer;
	public static int letterCollectedInAir;
	public static int wrongLetterTouched;
	public static int level;
	public static int stage;
	/// <summary>
	/// Set by Begin and cleared by StageOver, so only the time from the word reveal to its
	/// completion is counted.
	/// </summary>
	public bool timeFlag;
	public string[] setOfWords;
	public string finalWord;
	public GameObject GameWord;
	public GameObject GameWordLetters;
	public GameObject GameEnemy;
	public Transform Letter;
	public Transform Burst;
	public GameObject stageMenu;
	public GameObject DeadPanel;
	/// <summary>
	/// Set when StageOver moves to a new level; Next and Restart then leave for the menu instead of
	/// reloading this scene.
	/// </summary>
	bool sceneChange;
	Animation gameWordAnimation;
	public Scoring scoring;
	public PlayerSounds playersounds;
	public Sprite GameSprite;
	public Color color;
	public Health_Damage hs;
	public PauseMenuScript ps;
	public Animator PausePanelAnim;
	public ShowMeaning sm;
	public GameObject Vq;
	public GameObject FirstPowerPanel;
	public GameObject CutScene;
	public	GameObject MagicEnemyHolder;
	public GameObject TutorialPanel;
	
	/// <summary>
	/// One flag per positionArray slot, 1 while a pickup spawned by GenerateLetters sits there.
	/// </summary>
	int[] occupied = new int[27];
	/// <summary>
	/// One flag per setOfChars slot, used by the PopulateWord methods to give each slot exactly one
	/// letter.
	/// </summary>
	int[] filledChar = new int[27];
	/// <summary>
	/// Letter for each of the 27 board slots; in all-at-once placement, index t is spawned at
	/// positionArray[t] or positionArrayAtOnce[t].
	/// </summary>
	public string[] setOfChars = new string[27];
	public List<string> setOfWordsList = new List<string>();

	WordsScript wordsScript = new WordsScript();
	/// <summary>
	/// Static, so it keeps counting across scene reloads.
	/// </summary>
	public static int BoardsCompleted = 0;


	void Start () {
		// The clock coroutine runs for the scene's whole life but counts only after Begin sets
		// timeFlag.
		StartCoroutine("Timer");
		if (!GlobalVariables.mute) {
			AudioListener.pause = false;
		}
		// The word pools must be built before Initialize, whose CheckLevel draws a word from them.
		wordsScript.CreateWordArray();
		wordsScript.WordComplexityList();
		Initialize ();
	}

	void Awake() {
		Application.targetFrameRate = 30;
	}

	/// <summary>
	/// Ticks once per scaled second, so it stops while StageOver or Dead hold Time.timeScale at 0.
	/// Escape opens the pause panel only if it is held at the moment of a tick.
	/// </summary>
	IEnumerator Timer() {
		while (true){
			if(timeFlag){
				incrementTimer += 1;
			}
			TimeText.text = "Time : " + incrementTimer.ToString("0");
			if(Input.GetKey(KeyCode.Escape)){
				ps.EnableAnimator (PausePanelAnim);
			}
			yield return new WaitForSeconds (1);
		}
	}
	/// <summary>
	/// Resets per-board state and builds the board. Order matters: CheckLevel must choose word and
	/// fill setOfChars before CallGenerate spawns pickups and CurrentCharacter reads word[i].
	/// </summary>
	void Initialize (){
		ThirdPersonCharacter.m_MoveSpeedMultiplier = 2.5f;
		if (SceneManager.GetActiveScene ().name == "Level6") {
			ThirdPersonCharacter.m_MoveSpeedMultiplier = 1.8f;
		}
		ThirdPersonCharacter.m_JumpPower = 12;
		ThirdPersonCharacterSwim.m_MoveSpeedMultiplier = 18;
		continueCount = 0;
		canReceiveDamage = true;
		canReceiveMagicDamage = true;
		GameEnemy.SetActive(false);
		GameWordLetters.GetComponent<Image> ().sprite = GameSprite;
		GameWordLetters.GetComponentInChildren<Text> ().color = color;
		incrementTimer = 0;
		letterCollectedInAir = 0;
		wrongLetterTouched = 0;
		NoOfCharacters = 0;
		CharPosToDisplay = 0;
		Vq.GetComponent<Text> ().text = "VQ : " + GlobalVariables.vq.ToString ();
		if (level == 6) {
			transform.position = new Vector3 (5, 15, 5);
		} else {
			transform.position = new Vector3 (0, 15, 0);
		}
		sceneChange = false;
		timeFlag = false;
		WordText.text = string.Empty;
		CheckLevel ();
		// Forced true here, so CallGenerate below spawns all 27 pickups at once.
		allLettersAtOnce = true;
		GamePlay_KidMode.canReceiveDamage = false;
		CallGenerate ();
		CurrentCharacter ();
		sm = GetComponent<ShowMeaning> ();
		sm.BeginMeaning ();
		i = 0;
		for (int j = 0; j < 27; j++) {
			occupied [j] = 0;
		}
		for (int j = 0; j < 27; j++) {
			filledChar [j] = 0;
		}
		// Level 1 keeps its enemy off on its first board; Begin activates it on every other level.
		// With Level1 stepping stage by 5 from 1, this is the board at stage 6.
		if (level == 1 && stage > 5) {
			GameEnemy.SetActive (true);
		}
		// Word tiles are built two seconds later, which starts the MakeLetters, ShowText,
		// AnswerText, Begin chain.
		Invoke ("MakeLetters", 2.0f);
	}
		
	void Begin(){
		if (level != 1) {
			GameEnemy.SetActive (true);
		}
		WordText.text = word;
		timeFlag = true;	
	}

	/// <summary>
	/// Substring throws once i reaches word.Length, so callers check i &lt; word.Length first.
	/// </summary>
	void CurrentCharacter(){
		current = word.Substring(i, 1);	
	}

	/// <summary>
	/// Runs as a coroutine so it can wait a frame before moving current on. A pickup counts when
	/// its name equals current plus the "(Clone)" suffix Unity gives instantiated copies, so any
	/// copy of the right letter is accepted, filler duplicates included. Entering any other trigger
	/// raises wrongLetterTouched.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider other){
		if (other.gameObject.name == current + "(Clone)") {
			// Once the word is complete current still names its last letter; a leftover copy of
			// it is then ignored.
			if (i >= word.Length) {
				yield break;
			}
			Vector3 objectPosition = other.gameObject.transform.position;
			// Frees the positionArray slot whose x and z exactly equal the pickup's, so
			// GenerateLetters can reuse it.
			for (int j = 0; j < 27; j++) {
				if (positionArray [j].x == objectPosition.x && positionArray [j].z == objectPosition.z) {
					occupied [j] = 0;
					break;
				}
			}
			// Counts the letter as taken in the air when the player is above 0.5 on y.
			if (transform.position.y > 0.5) {
				letterCollectedInAir += 1;
			}
			// Child i of GameWord is the tile for word[i], because MakeLetters appends tiles in
			// word order; the lines below fade in its child images 1 to 4 too.
			GameWord.transform.GetChild(i).GetComponentInChildren<Text>().CrossFadeAlpha(255, 1, false);
			GameWord.transform.GetChild (i).transform.GetChild (1).GetComponent<Image> ().CrossFadeAlpha (255, 1, false);
			GameWord.transform.GetChild (i).transform.GetChild (2).GetComponent<Image> ().CrossFadeAlpha (255, 1, false);
			GameWord.transform.GetChild (i).transform.GetChild (3).GetComponent<Image> ().CrossFadeAlpha (255, 1, false);
			GameWord.transform.GetChild (i).transform.GetChild (4).GetComponent<Image> ().CrossFadeAlpha (255, 1, false);
			// Retagging takes the revealed tile out of later lookups by the "GameWord" tag.
			GameWord.transform.GetChild (i).tag = "GameAnswer";
			i += 1;
			NoOfCharacters--;
			Instantiate(Burst, other.gameObject.transform.position, Quaternion.identity);
			Destroy(other.gameObject);
			// Removes one object tagged Burst after two seconds.
			Destroy(GameObject.FindWithTag("Burst"), 2);
			if (i < word.Length) {
				yield return new WaitForSeconds (0);
				CurrentCharacter();
			} else {
				// No more pickups spawn once the word is done; StageOver follows one second later.
				CancelInvoke("GenerateLetters");
				Invoke ("StageOver", 1.0f);
			}
		} else {
			wrongLetterTouched += 1;
		}
	}

	/// <summary>
	/// Spawns the next letter of setOfChars at a random free slot, once per three-second
	/// InvokeRepeating tick. The free-slot search runs only while fewer than 27 pickups are out,
	/// because with every slot taken it would never end.
	/// </summary>
	void GenerateLetters(){
		// After 27 spawns the letter order starts again from slot 0.
		if (CharPosToDisplay >= 27) { CharPosToDisplay = 0; }
		string displayChar = setOfChars[CharPosToDisplay++];
		int oc;
		oc = UnityEngine.Random.Range (0, 27);
		if (NoOfCharacters < 27) {
			while(occupied[oc]!=0){
				oc = UnityEngine.Random.Range (0, 27);
			} 
			occupied [oc] = 1;
			Vector3 pos = positionArray [oc];
			NoOfCharacters += 1;
			// Renaming the prefab before Instantiate gives the copy the name letter plus
			// "(Clone)", which OnTriggerEnter and SwapLetter match on.
			Letter.gameObject.name = displayChar;
			Letter.FindChild ("Text").gameObject.GetComponent<TextMesh> ().text = displayChar;
			Instantiate (Letter, pos, Quaternion.identity);
		}
		if (NoOfCharacters >= 27) {
			CancelInvoke("GenerateLetters");
		}
	}

	/// <summary>
	/// Places setOfChars[t] at slot t for all 27 slots. Level 6 uses positionArrayAtOnce, whose
	/// points, after the factor of 5, sit 5 units lower in x and 2.5 higher in y than
	/// positionArray's.
	/// </summary>
	void GenerateLettersAtOnce(){
		for (int t = 0; t < 27; t++) {
			string displayChar = setOfChars [t];
			Letter.gameObject.name = displayChar;
			Letter.FindChild ("Text").gameObject.GetComponent<TextMesh> ().text = displayChar;
			if (level == 6) {
			Instantiate (Letter, positionArrayAtOnce[t], Quaternion.identity);
			} else {
				Instantiate (Letter, positionArray[t], Quaternion.identity);

			}
		}
		// In the Level4 and Level5 scenes the target letter starts hopping after 15 seconds and
		// again every 15 seconds.
		if (SceneManager.GetActiveScene ().name == "Level4" || SceneManager.GetActiveScene ().name == "Level5") {
			InvokeRepeating ("SwapLetter", 15, 15);
		}
	}

	/// <summary>
	/// Each pickup of the current letter trades places with a pickup of a letter drawn at random
	/// from setOfChars. GameObject.Find returns one object with that name, so a draw of the current
	/// letter itself may swap the pickup with itself or with another copy. If no pickup has that
	/// name, nothing moves.
	/// </summary>
	void SwapLetter(){
		GameObject[] letters = GameObject.FindGameObjectsWithTag ("Letters");
		foreach (GameObject go in letters) {
			if (go.name == current + "(Clone)") {
				int randLetter = UnityEngine.Random.Range (0, 27);
				string wrongLetter = setOfChars [randLetter];
				GameObject g = GameObject.Find (wrongLetter + "(Clone)");
				if (g != null) {
					Vector3 pos = go.transform.position;
					go.transform.position = g.transform.position;
					g.transform.position = pos;
				}
			}
		}
	}

	void CallGenerate(){
		if (allLettersAtOnce == true) {
			GenerateLettersAtOnce ();
		} else {
			// Timed mode spawns one pickup at once and another every three seconds.
			InvokeRepeating ("GenerateLetters", 0.0f, 3.0f);		
		}
	}

		
	/// <summary>
	/// Builds one UI tile per letter of word under GameWord, in word order. The GameWordLetters
	/// prefab's text is set before each Instantiate, so each copy carries its own letter.
	/// </summary>
	void MakeLetters(){
		Scoring.totalDistance = 0;
		for (int i = 0; i < word.Length; i++) {
			string str = word.Substring(i, 1);
			GameWordLetters.GetComponentInChildren<Text>().text = str;
			GameObject G = Instantiate(GameWordLetters, GameWord.transform.position, Quaternion.identity);
			G.transform.SetParent(GameWord.transform);
		}
		StartCoroutine ("ShowText");
	}

	/// <summary>
	/// Flashes each tile in turn with a letter sound: it raises the text and child images, then
	/// fades child images 1 to 4 after 0.6 seconds. A six-letter word takes about 3.6 seconds
	/// before the four-second wait for AnswerText begins.
	/// </summary>
	IEnumerator ShowText(){
		GameObject[] WordLetters = GameObject.FindGameObjectsWithTag ("GameWord");
		foreach (GameObject G in WordLetters) {
			playersounds.LetterSound ();
			G.GetComponent<Image>().CrossFadeAlpha(128, 1, false);
			G.GetComponentInChildren<Text>().CrossFadeAlpha(255, 1, false);
			G.transform.GetChild (1).GetComponent<Image> ().CrossFadeAlpha (255, 1, false);
			G.transform.GetChild (2).GetComponent<Image> ().CrossFadeAlpha (255, 1, false);
			G.transform.GetChild (3).GetComponent<Image> ().CrossFadeAlpha (255, 1, false);
			G.transform.GetChild (4).GetComponent<Image> ().CrossFadeAlpha (255, 1, false);
			yield return new WaitForSeconds(0.6f);
			G.transform.GetChild (1).GetComponent<Image> ().CrossFadeAlpha (1, 1, false);
			G.transform.GetChild (2).GetComponent<Image> ().CrossFadeAlpha (1, 1, false);
			G.transform.GetChild (3).GetComponent<Image> ().CrossFadeAlpha (1, 1, false);
			G.transform.GetChild (4).GetComponent<Image> ().CrossFadeAlpha (1, 1, false);
		}
		// The tutorial panel appears on the first board played, and the flag is saved as shown.
		if (GlobalVariables.firstGamePlay) {
			TutorialPanel.SetActive (true);
			GlobalVariables.firstGamePlay = false;
			GlobalVariables.Save3 ();
		}
		Invoke ("AnswerText", 4.0f);
	}

	/// <summary>
	/// Plays the GameWord animation and fades the tile letters over two seconds. Begin starts the
	/// clock one second later, before that fade ends.
	/// </summary>
	void AnswerText(){
		gameWordAnimation = GameWord.GetComponent<Animation>();
		gameWordAnimation.Play ("GameWord");
		GameObject[] GameAnswers = GameObject.FindGameObjectsWithTag("GameWord");
		foreach(GameObject G in GameAnswers){
			G.GetComponentInChildren<Text>().CrossFadeAlpha(1, 2, false);
		}
		Invoke ("Begin", 1.0f);
	}

	/// <summary>
	/// Fills all 27 slots in random order. The first word.Length draws take the word's letters in
	/// sequence, and the rest take characters from index word.Length onward. For "CAT", three
	/// random slots get C, A and T, and the other 24 get D through Z plus the trailing A, so the
	/// board can hold extra copies of word letters. filledChar must be all zero on entry: a slot
	/// already marked leaves a later draw with no free slot, and the inner loop keeps spinning.
	/// </summary>
	void PopulateWordRandom(){
		int j = 0, k = 0;
		// Twenty-seven characters, A to Z and then A again, one per board slot.
		var characters = "ABCDEFGHIJKLMNOPQRSTUVWXYZA";
		while (k < 27) {
			int oc;
			oc = UnityEngine.Random.Range (0,27);
			while (filledChar [oc] != 0) {
				oc = UnityEngine.Random.Range (0,27);
			}
			filledChar [oc] = 1;
			if (j < word.Length) {
				setOfChars [oc] = word.Substring (j, 1);
				j += 1;
				k += 1;
			} else {
				if (j >= 27) { j = 0;}
				setOfChars [oc] = characters.Substring (j, 1);
				j += 1;
				k += 1;
			}
		}
	}

	/// <summary>
	/// Puts the word in slots 0 onward in reading order and fills the rest with random picks from
	/// characters. Index 26 repeats A, so A comes up twice as often as any other filler letter.
	/// </summary>
	void PopulateWordVeryEasy(){
		var characters = "ABCDEFGHIJKLMNOPQRSTUVWXYZA";
		for (int i = 0; i < word.Length; i++) {
			setOfChars [i] = word.Substring (i, 1);
		}
		for (int i = word.Length; i < 27; i++) {
			int oc = UnityEngine.Random.Range (0, 27);
			setOfChars [i] = characters.Substring (oc, 1);
		}
	}
	/// <summary>
	/// Mixes the word and as many filler letters into the first 2 × word.Length slots, then fills
	/// the slots from there to 26 with random letters. For "CAT", slots 0 to 5 get C, A, T, D, E
	/// and F in random order. Words longer than 13 letters make 2 × word.Length exceed the 27 slots
	/// and index past both arrays.
	/// </summary>
	void PopulateWordEasy(){
		int j = 0, k = 0;
		var characters = "ABCDEFGHIJKLMNOPQRSTUVWXYZA";
		while (k < ((word.Length)*2)) {
			int oc;
			oc = UnityEngine.Random.Range (0,(word.Length)*2);
			while (filledChar [oc] != 0) {
				oc = UnityEngine.Random.Range (0,(word.Length)*2);
			}
			filledChar [oc] = 1;
			if (j < word.Length) {
				setOfChars [oc] = word.Substring (j, 1);
				j += 1;
				k += 1;
			} else {
				if (j >= ((word.Length)*2)) { j = 0;}
				setOfChars [oc] = characters.Substring (j, 1);
				j += 1;
				k += 1;
			}
		}
		for (int i = ((word.Length)*2); i < 27; i++){
			int oc = UnityEngine.Random.Range (0, 27);
			setOfChars [i] = characters.Substring (oc, 1);
		}
	}
	/// <summary>
	/// Works like PopulateWordRandom, except the word's first letter goes first into one of slots 0
	/// to 4. Those are positionArray's first five points, in the two rows with z 75 and 45.
	/// </summary>
	void PopulateWordVariation1(){
		int j = 0, k = 0, randomJ;
		var characters = "ABCDEFGHIJKLMNOPQRSTUVWXYZA";
		randomJ = UnityEngine.Random.Range (0, 5);
		setOfChars [randomJ] = word.Substring (j, 1);
		j += 1;
		k += 1;
		filledChar [randomJ] = 1;
		while (k < 27) {
			int oc;
			oc = UnityEngine.Random.Range (0,27);
			while (filledChar [oc] != 0) {
				oc = UnityEngine.Random.Range (0,27);
			}
			filledChar [oc] = 1;
			if (j < word.Length) {
				setOfChars [oc] = word.Substring (j, 1);
				j += 1;
				k += 1;
			} else {
				if (j >= 27) { j = 0;}
				setOfChars [oc] = characters.Substring (j, 1);
				j += 1;
				k += 1;
			}
		}
	}
	/// <summary>
	/// Same as PopulateWordVariation1, with the first letter in slots 0 to 9.
	/// </summary>
	void PopulateWordVariation2(){
		int j = 0, k = 0, randomJ;
		var characters = "ABCDEFGHIJKLMNOPQRSTUVWXYZA";
		randomJ = UnityEngine.Random.Range (0, 10);
		setOfChars [randomJ] = word.Substring (j, 1);
		j += 1;
		k += 1;
		filledChar [randomJ] = 1;
		while (k < 27) {
			int oc;
			oc = UnityEngine.Random.Range (0,27);
			while (filledChar [oc] != 0) {
				oc = UnityEngine.Random.Range (0,27);
			}
			filledChar [oc] = 1;
			if (j < word.Length) {
				setOfChars [oc] = word.Substring (j, 1);
				j += 1;
				k += 1;
			} else {
				if (j >= 27) { j = 0;}
				setOfChars [oc] = characters.Substring (j, 1);
				j += 1;
				k += 1;
			}
		}
	}
	/// <summary>
	/// Same as PopulateWordVariation1, with the first letter in slots 0 to 14.
	/// </summary>
	void PopulateWordVariation3(){
		int j = 0, k = 0, randomJ;
		var characters = "ABCDEFGHIJKLMNOPQRSTUVWXYZA";
		randomJ = UnityEngine.Random.Range (0, 15);
		setOfChars [randomJ] = word.Substring (j, 1);
		j += 1;
		k += 1;
		filledChar [randomJ] = 1;
		while (k < 27) {
			int oc;
			oc = UnityEngine.Random.Range (0,27);
			while (filledChar [oc] != 0) {
				oc = UnityEngine.Random.Range (0,27);
			}
			filledChar [oc] = 1;
			if (j < word.Length) {
				setOfChars [oc] = word.Substring (j, 1);
				j += 1;
				k += 1;
			} else {
				if (j >= 27) { j = 0;}
				setOfChars [oc] = characters.Substring (j, 1);
				j += 1;
				k += 1;
			}
		}
	}

	/// <summary>
	/// Closes a board and advances progress. The Level1 scene steps stage by 5 and other scenes by
	/// 2. From stage 1, Level1 passes 6 and then 11, leaving the level after two boards, while
	/// other levels pass 3, 5, 7, 9 and 11, leaving after five.
	/// </summary>
	public void StageOver(){
		timeFlag = false;
		scoring.CalculateScore ();
		WordText.text = string.Empty;
		NoOfCharacters = 0;
		CharPosToDisplay = 0;
		i = 0;
		BoardsCompleted++;
		if (SceneManager.GetActiveScene ().name == "Level1") {
			stage += 5;
		} else {
			stage += 2;	
		}
		// The saved stage only rises, and only while playing the saved level.
		if (GlobalVariables.level == level && stage > GlobalVariables.stage){
			GlobalVariables.stage = stage;
		}
		// Past stage 10 the level is finished. Stage resets to 1, except after level 6, where
		// level becomes 7 and stage stays above 10.
		if(stage > 10){
			sceneChange = true;
			level +=1;
			if (level < 7) {
				stage = 1;
			}
			// Unlock flags and saved progress change only when the new level is beyond the saved
			// one, so replaying an old level leaves them alone.
			if(level > GlobalVariables.level){
				GlobalVariables.stage = stage;
				GlobalVariables.level = level;
				if (GlobalVariables.level == 2) {
					GlobalVariables.level2Unlocked = true;
				}
				if (GlobalVariables.level == 3) {
					GlobalVariables.level3Unlocked = true;
				}
				if (GlobalVariables.level == 4) {
					GlobalVariables.level4Unlocked = true;
				}
				if (GlobalVariables.level == 5) {
					GlobalVariables.level5Unlocked = true;
				}
				if (GlobalVariables.level == 6) {
					GlobalVariables.level6Unlocked = true;
				}
				GlobalVariables.Save4 ();
			}
		}
		GameObject[] gameWordArray = GameObject.FindGameObjectsWithTag ("GameWord");
		foreach (GameObject go in gameWordArray) {
			Destroy (go);
		}
		GameEnemy.SetActive(false);
		GameObject[] enemyGameArray = GameObject.FindGameObjectsWithTag ("Enemy");
		foreach (GameObject go in enemyGameArray) {
			Destroy (go);
		}
		GameObject[] witches = GameObject.FindGameObjectsWithTag ("Witch");
		foreach (GameObject go in witches) {
			Destroy (go);
		}
		MagicEnemyHolder.SetActive (false);
		stageMenu.gameObject.SetActive(true);
		GlobalVariables.Save ();
		// Time stays frozen until Next, Restart or PowerUpPanel sets it back to 1; Timer and
		// pending Invokes wait with it.
		Time.timeScale = 0;
		// Silences every audio source, then restores this object's own source so the win sound
		// plays.
		AudioSource[] allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		foreach(AudioSource audioS in allAudioSources) {
			audioS.volume = 0;
		}
		GetComponent<AudioSource> ().volume = 1;
		playersounds.WinSound ();	
		// Next shows an ad whenever this count is a multiple of 3.
		GlobalVariables.noOfGamesCompleted++;
	}

	/// <summary>
	/// Pauses the game on death; Continue undoes this while continueCount is above zero.
	/// </summary>
	public void Dead(){
		DeadPanel.SetActive(true);
		AudioListener.pause = true;
		DeadPanel.transform.GetChild (2).GetComponent<Button>().interactable = continueCount > 0;//Continue is usable while continues are left
		Time.timeScale = 0;
	}

	/// <summary>
	/// Chooses the word pool from level and stage; every branch then fills the board with
	/// PopulateWordRandom. For example, level 1 uses Wc1 for stages 1 to 4 and Wc2 for 5 to 10, and
	/// level 4 switches from Wc3 to Wc4 at stage 8. Stages outside 1 to 10 take the default case,
	/// and levels outside 1 to 6 leave word and setOfChars unchanged.
	/// </summary>
	void CheckLevel(){
		if (level == 1){
			switch (stage){
			case 1:
				word = wordsScript.ReturnWordWc1 ();
				PopulateWordRandom ();
				break;
			case 2:
				word = wordsScript.ReturnWordWc1();
				PopulateWordRandom ();
				break;
			case 3:
				word = wordsScript.ReturnWordWc1();
				PopulateWordRandom ();
				break;
			case 4:
				word = wordsScript.ReturnWordWc1();
				PopulateWordRandom ();
				break;
			case 5:
				word = wordsScript.ReturnWordWc2();
				PopulateWordRandom ();
				break;
			case 6:
				word = wordsScript.ReturnWordWc2();
				PopulateWordRandom ();
				break;
			case 7:
				word = wordsScript.ReturnWordWc2();
				PopulateWordRandom ();
				break;
			case 8:
				word = wordsScript.ReturnWordWc2();
				PopulateWordRandom ();
				break;
			case 9:
				word = wordsScript.ReturnWordWc2();
				PopulateWordRandom ();
				break;
			case 10:
				word = wordsScript.ReturnWordWc2();
				PopulateWordRandom ();
				break;
			default:
				word = wordsScript.ReturnWordWc1();
				PopulateWordRandom ();
				break;
			}
		}
		if(level == 2){
			switch (stage){
			case 1: 
				word = wordsScript.ReturnWordWc2();
				PopulateWordRandom ();
				break;
			case 2:
				word = wordsScript.ReturnWordWc2();
				PopulateWordRandom ();
				break;
			case 3:
				word = wordsScript.ReturnWordWc2();
				PopulateWordRandom ();
				break;
			case 4:
				word = wordsScript.ReturnWordWc2();
				PopulateWordRandom ();
				break;
			case 5:
				word = wordsScript.ReturnWordWc2();
				PopulateWordRandom ();
				break;
			case 6:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			case 7:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			case 8:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			case 9:
				word = wordsScript.ReturnWordWc2();
				PopulateWordRandom ();
				break;
			case 10:
				word = wordsScript.ReturnWordWc3 ();
				PopulateWordRandom ();
				break;
			default:
				word = wordsScript.ReturnWordWc2();
				PopulateWordRandom ();
				break;
			}
		}
		if(level == 3){
			switch (stage){
			case 1: 
				word = wordsScript.ReturnWordWc2();
				PopulateWordRandom ();
				break;
			case 2:
				word = wordsScript.ReturnWordWc2();
				PopulateWordRandom ();
				break;
			case 3:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			case 4:
				word = wordsScript.ReturnWordWc2();
				PopulateWordRandom ();
				break;
			case 5:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			case 6:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			case 7:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			case 8:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			case 9:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			case 10:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			default:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			}
		}
		if(level == 4){
			switch (stage){
			case 1:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			case 2:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			case 3:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			case 4:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			case 5:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			case 6:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			case 7:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			case 8:
				word = wordsScript.ReturnWordWc4 ();
				PopulateWordRandom ();
				break;
			case 9:
				word = wordsScript.ReturnWordWc4();
				PopulateWordRandom ();
				break;
			case 10:
				word = wordsScript.ReturnWordWc4();
				PopulateWordRandom ();
				break;
			default:
				word = wordsScript.ReturnWordWc4();
				PopulateWordRandom ();
				break;
			}
		}
		if(level == 5){
			switch (stage){
			case 1: 
				word = wordsScript.ReturnWordWc4();
				PopulateWordRandom ();
				break;
			case 2:
				word = wordsScript.ReturnWordWc4();
				PopulateWordRandom ();
				break;
			case 3:
				word = wordsScript.ReturnWordWc4();
				PopulateWordRandom ();
				break;
			case 4:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			case 5:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			case 6:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			case 7:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			case 8:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			case 9:
				word = wordsScript.ReturnWordWc4();
				PopulateWordRandom ();
				break;
			case 10:
				word = wordsScript.ReturnWordWc4 ();
				PopulateWordRandom ();
				break;
			default:
				word = wordsScript.ReturnWordWc4 ();
				PopulateWordRandom ();
				break;
			}
		}
		if(level == 6){
			switch (stage){
			case 1:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			case 2:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			case 3:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			case 4:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			case 5:
				word = wordsScript.ReturnWordWc3();
				PopulateWordRandom ();
				break;
			case 6:
				word = wordsScript.ReturnWordWc4();
				PopulateWordRandom ();
				break;
			case 7:
				word = wordsScript.ReturnWordWc4();
				PopulateWordRandom ();
				break;
			case 8:
				word = wordsScript.ReturnWordWc4();
				PopulateWordRandom ();
				break;
			case 9:
				word = wordsScript.ReturnWordWc4();
				PopulateWordRandom ();
				break;
			case 10:
				word = wordsScript.ReturnWordWc4();
				PopulateWordRandom ();
				break;
			default:
				word = wordsScript.ReturnWordWc4 ();
				PopulateWordRandom ();
				break;
			}

		}
	}

	/// <summary>
	/// Ends the damage animation state and re-arms canReceiveDamage six seconds of scaled time
	/// later.
	/// </summary>
	void SetDamageFalse(){
		Animator anim = GetComponent <Animator> ();
		anim.SetBool ("DamageDone", false);
		Invoke ("SetReceiveDamage", 6f);
	}
	void SetReceiveDamage(){
		canReceiveDamage = true;
	}

	/// <summary>
	/// Continues from the stage menu. The first time vq reaches 5000, it shows the power-up panel
	/// instead and does nothing else. Time stays frozen, so PowerUpLater only hides the panel, and
	/// the next press of Next proceeds because firstPowerUp is now false.
	/// </summary>
	public void Next(){
		if (GlobalVariables.vq >= 5000 && GlobalVariables.firstPowerUp) {
			FirstPowerPanel.SetActive (true);
			GlobalVariables.firstPowerUp = false;
			GlobalVariables.Save2 ();
		}
		else {
			if(GlobalVariables.noOfGamesCompleted % 3 == 0 ){
				ShowAd();
			}
			// Time must run again before the Invoke below, which waits in scaled time.
			Time.timeScale = 1;
			// A new level restores health to 1, saves, plays its cut scene, then goes to the menu
			// after a delay set per level, from 16 seconds for level 4 to 42 for level 6 and
			// above.
			if(sceneChange){
				Health_Damage.currentHealth = 1;
				GlobalVariables.health = Health_Damage.currentHealth;
				GlobalVariables.Save ();
				CutScene.SetActive (true);
				GlobalVariables.loadStoryScreen = true;
				if (level == 2) {
					Invoke ("LoadMenu", 17f);
				} else if (level == 3) {
					Invoke ("LoadMenu", 17f);
				} else if (level == 4) {
					Invoke ("LoadMenu", 16f);
				} else if (level == 5) {
					Invoke ("LoadMenu", 24.5f);
				} else if (level >= 6) {
					Invoke ("LoadMenu", 42f);
				}
			}
			else {
				// Reloading the same scene starts the next board, because level and stage are
				// static and survive the load.
				SceneManager.LoadScene(SceneManager.GetActiveScene ().name);
			}
		}
	}
	void LoadMenu(){
		SceneManager.LoadScene ("Menu");
	}

	/// <summary>
	/// Restores time, saves, then reloads the scene, or returns to the menu if this board finished
	/// a level.
	/// </summary>
	public void Restart(){
		Time.timeScale = 1;
		// Saves the current stage even if it is lower than saved progress, but only in the saved
		// level, so replaying an earlier level keeps the furthest level's stage.
		if (GlobalVariables.level == level) {
			GlobalVariables.stage = stage;
		}
		GlobalVariables.Save ();
		if (sceneChange) {
			SceneManager.LoadScene("Menu");

		} else {
			SceneManager.LoadScene(SceneManager.GetActiveScene ().name);
		} 
	}
	/// <summary>
	/// Revives the player at (5, 5, 5) with health 1 and uses up one continue. The button is
	/// disabled here, and Dead enables it again only if continues remain.
	/// </summary>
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
	/// <summary>
	/// Leaves for the menu with a flag telling it to open the power-up panel.
	/// </summary>
	public void PowerUpPanel(){
		Time.timeScale = 1;
		GlobalVariables.enablePowerUpPanel = true;
		SceneManager.LoadScene("Menu");
	}
	public void PowerUpLater(){
		FirstPowerPanel.SetActive (false);
	}
	/// <summary>
	/// Shows an ad only when one is ready; otherwise does nothing.
	/// </summary>
	public void ShowAd(){
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		}
	}
	/// <summary>
	/// 27 pickup points in nine groups of three. Each group is a point plus two points 6 less in z
	/// and 4 to either side in x, such as (-14, 15) with (-18, 9) and (-10, 9). Groups sit at x
	/// -14, 0 and 14 in three bands of z, and every point is scaled by 5, which puts y at 2.5.
	/// </summary>
	public static Vector3[] positionArray = 
	{	new Vector3(-14,0.5f,15)*5, new Vector3(-18,0.5f,9)*5, new Vector3(-10,0.5f,9)*5,
		new Vector3(0,0.5f,15)*5, new Vector3(-4,0.5f,9)*5, new Vector3(4,0.5f,9)*5,
		new Vector3(14,0.5f,15)*5, new Vector3(10,0.5f,9)*5, new Vector3(18,0.5f,9)*5,
		new Vector3(-14,0.5f,3)*5, new Vector3(-18,0.5f,-3)*5, new Vector3(-10,0.5f,-3)*5,
		new Vector3(0,0.5f,3)*5, new Vector3(-4,0.5f,-3)*5, new Vector3(4,0.5f,-3)*5,
		new Vector3(14,0.5f,3)*5, new Vector3(10,0.5f,-3)*5, new Vector3(18,0.5f,-3)*5,
		new Vector3(-14,0.5f,-9)*5, new Vector3(-18,0.5f,-15)*5, new Vector3(-10,0.5f,-15)*5,
		new Vector3(0,0.5f,-9)*5, new Vector3(-4,0.5f,-15)*5, new Vector3(4,0.5f,-15)*5,
		new Vector3(14,0.5f,-9)*5, new Vector3(10,0.5f,-15)*5, new Vector3(18,0.5f,-15)*5
	};
	/// <summary>
	/// Same layout shifted 1 left in x and set to y 1 before scaling; GenerateLettersAtOnce uses it
	/// on level 6.
	/// </summary>
	public static Vector3[] positionArrayAtOnce = 
	{	new Vector3(-15,1f,15)*5, new Vector3(-19,1f,9)*5, new Vector3(-11,1f,9)*5,
		new Vector3(-1,1f,15)*5, new Vector3(-5,1f,9)*5, new Vector3(3,1f,9)*5,
		new Vector3(13,1f,15)*5, new Vector3(9,1f,9)*5, new Vector3(17,1f,9)*5,
		new Vector3(-15,1f,3)*5, new Vector3(-19,1f,-3)*5, new Vector3(-11,1f,-3)*5,
		new Vector3(-1,1f,3)*5, new Vector3(-5,1f,-3)*5, new Vector3(3,1f,-3)*5,
		new Vector3(13,1f,3)*5, new Vector3(9,1f,-3)*5, new Vector3(17,1f,-3)*5,
		new Vector3(-15,1f,-9)*5, new Vector3(-19,1f,-15)*5, new Vector3(-11,1f,-15)*5,
		new Vector3(-1,1f,-9)*5, new Vector3(-5,1f,-15)*5, new Vector3(3,1f,-15)*5,
		new Vector3(13,1f,-9)*5, new Vector3(9,1f,-15)*5, new Vector3(17,1f,-15)*5
	};
		

	/// <summary>
	/// Damage gates shared with other scripts; Initialize sets both back to true on each board.
	/// </summary>
	public static bool canReceiveDamage = true;
	public static bool canReceiveMagicDamage = true;
	/// <summary>
	/// Initialize sets this true before CallGenerate, so the false default never reaches the
	/// spawning choice.
	/// </summary>
	public static bool allLettersAtOnce = false;
	/// <summary>
	/// Reset to 0 by Initialize; Dead enables the Continue button only while it is positive.
	/// </summary>
	public static int continueCount = 0;
}
