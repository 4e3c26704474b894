/*
 * Holds the game's shared state as static fields: progress, power-up flags and timers, settings,
 * unlock flags and high scores. Four Save methods each copy one fixed group of fields into a
 * serializable record. Each record is written with BinaryFormatter to its own file under
 * Application.persistentDataPath. The matching Load methods read the same file back through
 * PlayerDataBinder and copy the record onto the statics. Each Save/Load pair shares a file name
 * and record type, so a field added to a group needs a record field plus a line in both methods.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// All members are static, so every scene reads and writes the same values for the life of the
/// process; only fields copied by a Save method outlive it.
/// </summary>
public static class GlobalVariables {
	//GameplayScreen variables
	
	//Set the default first Stage to start in
	public static bool tutorialSelect = true; 
	public static bool firstStoryMode = true; 
	/// <summary>
	/// Saved and loaded together with level and health in playerInfo.dat by Save and Load.
	/// </summary>
	public static int stage = 1; 
	//Set the default first Level to start in
	public static int level = 1; 
	
	public static bool loadStoryScreen = false;
	public static bool mainMenuScreen = false;
	public static bool enablePowerUpPanel = false;
	
	//Set the default Health of the character for each new level
	public static float health = 1f; 
	/// <summary>
	/// The Lock flags, the power-up flags, the timer values, tutorialSelect, selectCount,
	/// firstPowerUp and firstStoryMode are written to playerInfo2.dat by Save2 and read back by
	/// Load2.
	/// </summary>
	public static bool increaseSpeedLock = true; 
	
	public static bool increaseSpeed = false;
	public static bool allowContinue = false;
	public static bool healthFull = false;
	public static bool shield = false;
	public static bool magnet = false;
	public static bool guide = false;
	public static bool increaseJump = false;
	public static bool showWord = false;
	
	public static bool allowContinueLock = true; 
	
	public static bool healthFullLock = true; 
	
	public static bool shieldLock = true; 
	
	public static bool magnetLock = true; 
	
	public static bool guideLock = true; 
	
	public static bool increaseJumpLock = true; 
	
	public static bool showWordLock = true; 
	
	public static int selectCount = 0;
	public static int vq = 0;
	
	/// <summary>
	/// Starting timer values are 30 for each power-up except showWordTime, which starts at 15.
	/// </summary>
	public static int increaseSpeedTime = 30; 
	
	public static int increaseContinue = 1; 

	public static int shieldTime = 30; 
	
	public static int magnetTime = 30; 
	
	public static int guideTime = 30; 
	
	public static int increaseJumpTime = 30; 
	
	public static int showWordTime = 15; 
	
	/// <summary>
	/// Persisted through PlayerData3 by Save3 and Load3, together with mute, dPad,
	/// gameLaunchCounter and the prompt flags.
	/// </summary>
	public static int u1 = 1; 

	public static int u2 = 1; 

	public static int u3 = 1; 

	public static int u4 = 1; 

	public static int u5 = 1; 

	public static int u6 = 1; 

	public static int u7 = 1; 
	
	public static int u8 = 1; 
	
	public static bool mute = false; 
	
	/// <summary>
	/// Read by Health_Damage.Start: true shows the four-way pad, false shows the joystick.
	/// </summary>
	public static bool dPad = false; 
	
	/// <summary>
	/// The unlock flags and the per-level high scores for both modes are persisted together in
	/// playerInfo4.dat by Save4 and Load4.
	/// </summary>
	public static bool allLevelUnlocked = false; 
	
	public static bool level2Unlocked = false; 
	
	public static bool level3Unlocked = false; 
	
	public static bool level4Unlocked = false; 
	
	public static bool level5Unlocked = false; 
	
	public static bool level6Unlocked = false; 
	
	public static int kidModeL1HighScore = 0; 
	
	public static int kidModeL2HighScore = 0; 
	
	public static int kidModeL3HighScore = 0; 
	
	public static int kidModeL4HighScore = 0; 
	
	public static int kidModeL5HighScore = 0; 
	
	public static int kidModeL6HighScore = 0; 
	
	public static int ArcadeModeL1HighScore = 0; 
	
	public static int ArcadeModeL2HighScore = 0; 
	
	public static int ArcadeModeL3HighScore = 0; 
	
	public static int ArcadeModeL4HighScore = 0; 
	
	public static int ArcadeModeL5HighScore = 0; 
	
	public static int ArcadeModeL6HighScore = 0; 
	
	/// <summary>
	/// Not copied by any Save method. Health_Damage reads it to decide whether a non-fatal hit also
	/// clears GamePlay_KidMode.canReceiveDamage.
	/// </summary>
	public static bool isArcadeMode = false; 

	/// <summary>
	/// Like isArcadeMode, arcadeModeTime and currentScore are not saved, so each launch starts them
	/// at these values.
	/// </summary>
	public static float arcadeModeTime = 0.0f; 

	public static int currentScore = 0; 

	public static int gameLaunchCounter = 0; 
	
	//Powerup Prompt
	public static bool firstPowerUp = true; 
	
	/// <summary>
	/// Neither noOfGamesCompleted nor firstRun is copied by a Save method, so both start at these
	/// values on every launch.
	/// </summary>
	public static int noOfGamesCompleted = 0; 

	public static bool firstRun = true; 

	public static bool rateAppPrompt = true; 
	
	public static bool updatePrompt = true; 
	
	public static bool firstGamePlay = true; 
	
	// A static class gets no Awake from the engine; the static constructor runs before its first use.
	static GlobalVariables()
	{
		// Set only on iOS, inside the static constructor, so it is in place before the first Save
		// or Load creates a BinaryFormatter. It makes Mono's serializer use reflection, since iOS
		// ahead-of-time compilation cannot generate code at run time.
		if(Application.platform == RuntimePlatform.IPhonePlayer) 
		{
		    System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
		}


	}

	/// <summary>
	/// Writes the current level, stage and health to playerInfo.dat. Health_Damage calls it on
	/// every health change in the Level1 to Level6 scenes, so it can run many times per level.
	/// </summary>
	public static void Save()
	{
		BinaryFormatter bf = new BinaryFormatter();
		// File.Create makes the file or truncates an existing one, so each call replaces the
		// previous save rather than appending to it.
		FileStream file = File.Create(Application.persistentDataPath + "/playerInfo.dat");

		PlayerData data = new PlayerData();
		data.level = level;
		data.stage = stage;
		data.health = health;

		bf.Serialize(file, data);
		file.Close();
	}

	/// <summary>
	/// Writes the power-up group to playerInfo2.dat. Load2 copies the same fields back, so a field
	/// added here needs a matching field in PlayerData2 and a line in Load2.
	/// </summary>
	public static void Save2()
	{
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Create(Application.persistentDataPath + "/playerInfo2.dat");

		PlayerData2 data2 = new PlayerData2();
		data2.increaseSpeed = increaseSpeed;
		data2.allowContinue = allowContinue;
		data2.healthFull = healthFull;
		data2.shield = shield;
		data2.magnet = magnet;
		data2.guide = guide;
		data2.increaseJump = increaseJump;
		data2.showWord = showWord;

		data2.increaseSpeedLock = increaseSpeedLock;
		data2.allowContinueLock = allowContinueLock;
		data2.healthFullLock = healthFullLock;
		data2.shieldLock = shieldLock;
		data2.magnetLock = magnetLock;
		data2.guideLock = guideLock;
		data2.increaseJumpLock = increaseJumpLock;
		data2.showWordLock = showWordLock;
		data2.vq = vq;

		data2.increaseSpeedTime = increaseSpeedTime;
		data2.increaseContinue = increaseContinue;
		data2.shieldTime = shieldTime;
		data2.magnetTime = magnetTime;
		data2.guideTime = guideTime;
		data2.increaseJumpTime = increaseJumpTime;
		data2.showWordTime = showWordTime;
		data2.tutorialSelect = tutorialSelect;
		data2.selectCount = selectCount;
		data2.firstPowerUp = firstPowerUp;
		data2.firstStoryMode = firstStoryMode;



		bf.Serialize(file, data2);
		file.Close();
	}

	/// <summary>
	/// Writes the settings, launch counter and prompt flags to playerInfo3.dat for Load3.
	/// </summary>
	public static void Save3()
	{
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Create(Application.persistentDataPath + "/playerInfo3.dat");

		PlayerData3 data3 = new PlayerData3();
		data3.u1 = u1;
		data3.u2 = u2;
		data3.u4 = u4;
		data3.u5 = u5;
		data3.u6 = u6;
		data3.u7 = u7;
		data3.u8 = u8;

		data3.mute = mute;
		data3.dPad = dPad;
		
		data3.gameLaunchCounter = gameLaunchCounter;
		data3.rateAppPrompt = rateAppPrompt;
		data3.updatePrompt = updatePrompt;
		data3.firstGamePlay = firstGamePlay;
		bf.Serialize(file, data3);
		file.Close();
	}

	/// <summary>
	/// Writes the unlock flags and high scores to playerInfo4.dat. For example, a new kid mode best
	/// on level 3 survives a restart only once kidModeL3HighScore is set and this runs.
	/// </summary>
	public static void Save4()
	{
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Create(Application.persistentDataPath + "/playerInfo4.dat");

		PlayerData4 data4 = new PlayerData4();
		data4.allLevelUnlocked = allLevelUnlocked;
		data4.level2Unlocked = level2Unlocked;
		data4.level3Unlocked = level3Unlocked;
		data4.level4Unlocked = level4Unlocked;
		data4.level5Unlocked = level5Unlocked;
		data4.level6Unlocked = level6Unlocked;
		
		data4.kidModeL1HighScore = kidModeL1HighScore;
		data4.kidModeL2HighScore = kidModeL2HighScore;
		data4.kidModeL3HighScore = kidModeL3HighScore;
		data4.kidModeL4HighScore = kidModeL4HighScore;
		data4.kidModeL5HighScore = kidModeL5HighScore;
		data4.kidModeL6HighScore = kidModeL6HighScore;
		
		data4.ArcadeModeL1HighScore = ArcadeModeL1HighScore;
		data4.ArcadeModeL2HighScore = ArcadeModeL2HighScore;
		data4.ArcadeModeL3HighScore = ArcadeModeL3HighScore;
		data4.ArcadeModeL4HighScore = ArcadeModeL4HighScore;
		data4.ArcadeModeL5HighScore = ArcadeModeL5HighScore;
		data4.ArcadeModeL6HighScore = ArcadeModeL6HighScore;

		bf.Serialize(file, data4);
		file.Close();
	}

	/// <summary>
	/// Each Load method leaves the static defaults untouched when its file does not exist, which is
	/// what a first launch sees. A corrupt or truncated file makes Deserialize throw before any
	/// field is assigned; the stream is still closed, as it is declared with using.
	/// </summary>
	public static void Load()
	{
		if(File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
		{
			BinaryFormatter bf = new BinaryFormatter();
			// The binder limits which types the stream may name: any type other than the four save
			// records makes Deserialize throw a SerializationException.
			bf.Binder = new PlayerDataBinder();
			using FileStream file = File.Open(Application.persistentDataPath + "/playerInfo.dat", FileMode.Open);
			// The binder accepts all four record types. If playerInfo.dat held a PlayerData2,
			// Deserialize would succeed and this cast would throw InvalidCastException.
			PlayerData data = (PlayerData)bf.Deserialize(file);
			// Closing here releases the file before the fields are copied; the later dispose from
			// using does nothing more on a closed stream.
			file.Close();

			level = data.level;
			stage = data.stage;
			health = data.health;
		}
	}

	/// <summary>
	/// Restores the power-up group written by Save2.
	/// </summary>
	public static void Load2()
	{
		if(File.Exists(Application.persistentDataPath + "/playerInfo2.dat"))
		{
			BinaryFormatter bf = new BinaryFormatter();
			bf.Binder = new PlayerDataBinder();
			using FileStream file = File.Open(Application.persistentDataPath + "/playerInfo2.dat", FileMode.Open);
			PlayerData2 data = (PlayerData2)bf.Deserialize(file);
			file.Close();

			increaseSpeed = data.increaseSpeed;
			allowContinue = data.allowContinue ;
			healthFull = data.healthFull ;
			shield = data.shield ;
			magnet = data.magnet ;
			guide = data.guide ;
			increaseJump = data.increaseJump ;
			showWord = data.showWord ;

			increaseSpeedLock = data.increaseSpeedLock ;
			allowContinueLock = data.allowContinueLock ;
			healthFullLock = data.healthFullLock ;
			shieldLock = data.shieldLock ;
			magnetLock = data.magnetLock ;
			guideLock = data.guideLock ;
			increaseJumpLock = data.increaseJumpLock ;
			showWordLock = data.showWordLock ;
			
			vq = data.vq ;
			increaseSpeedTime = data.increaseSpeedTime ;
			increaseContinue = data.increaseContinue ;
			shieldTime = data.shieldTime ;
			magnetTime = data.magnetTime ;
			guideTime = data.guideTime ;
			increaseJumpTime = data.increaseJumpTime ;
			showWordTime = data.showWordTime ;
			tutorialSelect = data.tutorialSelect ;
			selectCount = data.selectCount ;
			firstPowerUp = data.firstPowerUp ;
			firstStoryMode = data.firstStoryMode ;


		}
	}

	/// <summary>
	/// Restores the settings group written by Save3.
	/// </summary>
	public static void Load3()
	{
		if(File.Exists(Application.persistentDataPath + "/playerInfo3.dat"))
		{
			BinaryFormatter bf = new BinaryFormatter();
			bf.Binder = new PlayerDataBinder();
			using FileStream file = File.Open(Application.persistentDataPath + "/playerInfo3.dat", FileMode.Open);
			PlayerData3 data = (PlayerData3)bf.Deserialize(file);
			file.Close();

			u1 = data.u1 ;
			u2 = data.u2 ;
			u4 = data.u4 ;
			u5 = data.u5 ;
			u6 = data.u6 ;
			u7 = data.u7 ;
			u8 = data.u8 ;

			mute = data.mute ;
			dPad = data.dPad ;
			
			gameLaunchCounter = data.gameLaunchCounter ;
			rateAppPrompt = data.rateAppPrompt ;
			updatePrompt = data.updatePrompt ;
			firstGamePlay = data.firstGamePlay ;
		}
	}

	/// <summary>
	/// Restores the unlock flags and high scores written by Save4.
	/// </summary>
	public static void Load4()
	{
		if(File.Exists(Application.persistentDataPath + "/playerInfo4.dat"))
		{
			BinaryFormatter bf = new BinaryFormatter();
			bf.Binder = new PlayerDataBinder();
			using FileStream file = File.Open(Application.persistentDataPath + "/playerInfo4.dat", FileMode.Open);
			PlayerData4 data = (PlayerData4)bf.Deserialize(file);
			file.Close();

			allLevelUnlocked = data.allLevelUnlocked ;
			level2Unlocked = data.level2Unlocked ;
			level3Unlocked = data.level3Unlocked ;
			level4Unlocked = data.level4Unlocked ;
			level5Unlocked = data.level5Unlocked ;
			level6Unlocked = data.level6Unlocked ;
			
			kidModeL1HighScore = data.kidModeL1HighScore ;
			kidModeL2HighScore = data.kidModeL2HighScore ;
			kidModeL3HighScore = data.kidModeL3HighScore ;
			kidModeL4HighScore = data.kidModeL4HighScore ;
			kidModeL5HighScore = data.kidModeL5HighScore ;
			kidModeL6HighScore = data.kidModeL6HighScore ;
			
			ArcadeModeL1HighScore = data.ArcadeModeL1HighScore ;
			ArcadeModeL2HighScore = data.ArcadeModeL2HighScore ;
			ArcadeModeL3HighScore = data.ArcadeModeL3HighScore ;
			ArcadeModeL4HighScore = data.ArcadeModeL4HighScore ;
			ArcadeModeL5HighScore = data.ArcadeModeL5HighScore ;
			ArcadeModeL6HighScore = data.ArcadeModeL6HighScore ;
		}
	}
}

// Only the save data types may be read back from the save files.
sealed class PlayerDataBinder : SerializationBinder
{
	/// <summary>
	/// Matches on the full type name alone and ignores assemblyName, so a save still loads after
	/// the assembly name changes, as long as namespace and class name stay the same. A name equal
	/// to typeof(PlayerData3).FullName returns PlayerData3, while "System.Object" throws. Fields of
	/// type int, bool and float are written inline and never reach this method; a record field
	/// whose type is another class would be rejected here.
	/// </summary>
	public override System.Type BindToType(string assemblyName, string typeName)
	{
		if (typeName == typeof(PlayerData).FullName) return typeof(PlayerData);
		if (typeName == typeof(PlayerData2).FullName) return typeof(PlayerData2);
		if (typeName == typeof(PlayerData3).FullName) return typeof(PlayerData3);
		if (typeName == typeof(PlayerData4).FullName) return typeof(PlayerData4);
		throw new SerializationException("Unexpected type in save file: " + typeName);
	}
}


/// <summary>
/// Must stay [Serializable] for BinaryFormatter; its fields mirror the group copied by Save2 and
/// Load2.
/// </summary>
[System.Serializable]
class PlayerData2
{
	public bool increaseSpeed;
	public bool allowContinue;
	public bool healthFull ;
	public bool shield ;
	public bool magnet ;
	public bool guide;
	public bool increaseJump ;
	public bool showWord;

	public bool increaseSpeedLock;
	public bool allowContinueLock;
	public bool healthFullLock;
	public bool shieldLock;
	public bool magnetLock;
	public bool guideLock;
	public bool increaseJumpLock;
	public bool showWordLock;
	public int  vq ;

	public int increaseSpeedTime;
	public int increaseContinue;
	public int shieldTime;
	public int magnetTime;
	public int guideTime;
	public int increaseJumpTime;
	public int showWordTime;
	public bool tutorialSelect ; 

	public int selectCount ;

	public bool firstPowerUp ;
	public bool firstStoryMode ;
}

/// <summary>
/// Record written by Save3 and read by Load3.
/// </summary>
[System.Serializable]
class PlayerData3
{
	public int u1 ;

	public int u2 ;

	public int u4 ;

	public int u5 ;

	public int u6 ;

	public int u7 ;
	
	public int u8 ;

	public bool mute ;
	public bool dPad ;

	public int gameLaunchCounter ;
	public bool rateAppPrompt ;
	public bool updatePrompt ;
	public bool firstGamePlay ;
}


/// <summary>
/// Record for Save4 and Load4: six unlock flags and twelve high scores.
/// </summary>
[System.Serializable]
class PlayerData4
{
	public bool allLevelUnlocked;
	public bool level2Unlocked;
	public bool level3Unlocked;
	public bool level4Unlocked;
	public bool level5Unlocked;
	public bool level6Unlocked;
	
	public int kidModeL1HighScore ;
	public int kidModeL2HighScore ;
	public int kidModeL3HighScore ;
	public int kidModeL4HighScore ;
	public int kidModeL5HighScore ;
	public int kidModeL6HighScore ;
	
	public int ArcadeModeL1HighScore ;
	public int ArcadeModeL2HighScore ;
	public int ArcadeModeL3HighScore ;
	public int ArcadeModeL4HighScore ;
	public int ArcadeModeL5HighScore ;
	public int ArcadeModeL6HighScore ;
}

/// <summary>
/// Record for Save and Load, holding level, stage and health only.
/// </summary>
[System.Serializable]
class PlayerData
{
	public int level;
	public int stage;
	public float health;
}
