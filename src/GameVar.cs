/*
 * Holds game-wide state in static fields so that any scene can read it. Awake makes the first
 * instance a singleton that survives scene loads, and it loads the saved settings and
 * achievements. Start then signs in to the social platform and allocates the screenshot texture.
 * TakeShot and PlayMusicInGame depend on the instance set in Awake, and CheckMusicVol also needs
 * PlayMusicInGame to have run first. Save writes the same fields that Awake reads back.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GameVar : MonoBehaviour
{
	public AudioClip inGameMusic;

	public Texture2D[] medals;

	public Texture2D banner;

	public static Texture2D imageShot;

	public static int currentLevel = 0;

	/// <summary>
	/// One entry per level, 24 in all: levels, scoreLevel, scoreMax and levelCoinMax are read at
	/// a level's index.
	/// </summary>
	public static bool[] levels = new bool[24];

	public static int[] scoreLevel = new int[24];

	public static int[] scoreMax = new int[24];

	public static int[] levelCoinMax = new int[24];

	public static int levelCoin = 0;

	public static int score = 0;

	public static int scoreTotal = 0;

	public static int scoreTotalMax = 0;

	public static bool isPaused = false;

	public static bool canGO = false;

	/// <summary>
	/// Only index 0 is used: Awake sets it to 200, and Reset copies it into levelFuel.
	/// </summary>
	public static float[] levelFuelMax = new float[1];

	public static float levelFuel = 0f;

	public static bool isComingFromGame = false;

	public static bool SndActive = true;

	public static bool MusicActive = true;

	public static string gameStatus = "Intro";

	public static string WINGAME = "WinGame";

	public static string LOSEGAME = "LoseGame";

	public static float timeToGameOver = 1.3f;

	public static bool introShow = false;

	public static bool isVirtualMove = true;

	public static bool firstTimeController = true;

	public static bool alreadyWin = false;

	public static bool isGameCenter = false;

	/// <summary>
	/// Nine ids, filled in Awake, one for each entry in achievements.
	/// </summary>
	public static string[] listAchievements = new string[9];

	public static string LOSE_CRASH = "CRASH";

	public static string LOSE_COP = "COP";

	public static string LOSE_FALL = "FALL";

	public static string LOSE_FUEL = "FUEL";

	public static string loseReason = string.Empty;

	public static float minutes = 0f;

	public static float secs = 0f;

	public static float mili = 0f;

	public static bool NO_ADS = false;

	public static bool firstTimeMenu = true;

	public static bool firstTimeCleanExec = true;

	public static bool isRetry = false;

	public static float r_minutes = 0f;

	public static float r_secs = 0f;

	public static float r_mili = 0f;

	public static int replayCont = 0;

	public static bool[] achievements = new bool[9];

	private static GameVar instance;

	public static AudioSource musicLoop;

	/// <summary>
	/// Limits what the save file may resolve to: PlayerData and bool[] bind to themselves, and any
	/// other type name makes deserialization throw SerializationException.
	/// </summary>
	private sealed class PlayerDataBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			if (typeName == typeof(PlayerData).FullName)
			{
				return typeof(PlayerData);
			}
			if (typeName == typeof(bool[]).FullName)
			{
				return typeof(bool[]);
			}
			throw new SerializationException("Unexpected type in save data: " + typeName);
		}
	}

	/// <summary>
	/// Puts the per-run values back to their starting state for a new attempt; Time.timeScale is
	/// engine-wide and survives scene loads, so it is set back to 1 here.
	/// </summary>
	public static void Reset()
	{
		canGO = false;
		isPaused = false;
		levelFuel = levelFuelMax[0];
		levelCoin = 0;
		score = 0;
		gameStatus = "Intro";
		timeToGameOver = 1.3f;
		Time.timeScale = 1f;
		minutes = 0f;
		secs = 0f;
		mili = 0f;
	}

	private void Start()
	{
		PlayGamesPlatform.Activate();
		ConnectGC();
		// The texture is sized to the screen at start-up, which is the area CoroutineTakeShot
		// reads into it.
		imageShot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
	}

	public static void RateAPP()
	{
	}

	public static IEnumerator CoroutineTakeShot()
	{
		// Waiting for the end of the frame lets rendering finish, so ReadPixels copies the
		// completed frame; Apply then uploads the pixels to the texture.
		yield return new WaitForEndOfFrame();
		imageShot.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0, false);
		imageShot.Apply();
	}

	public static void TakeShot()
	{
		// Coroutines need a MonoBehaviour to run on, so this uses the singleton set in Awake.
		instance.StartCoroutine(CoroutineTakeShot());
	}

	public static void PostTwitter()
	{
		// Builds an mm:ss:mmm time with zero padding; minutes 1, secs 5 and mili 42.7 give
		// "01:05:042", because mili is cut to an int after its padding is chosen.
		string secsPad = string.Empty;
		if (secs < 10f)
		{
			secsPad = "0";
		}
		string minutesPad = string.Empty;
		if (minutes < 10f)
		{
			minutesPad = "0";
		}
		string miliPad = string.Empty;
		if (mili < 100f)
		{
			miliPad = "0";
			if (mili < 10f)
			{
				miliPad = "00";
			}
		}
		string time = minutesPad + minutes.ToString() + ":" + secsPad + secs.ToString() + ":" + miliPad + (int)mili;
		// Range with int arguments excludes the upper bound, so choice is 0 to 3 and exactly one
		// of the four messages is shared together with the screenshot.
		int choice = UnityEngine.Random.Range(0, 4);
		if (choice == 0)
		{
			SPShareUtility.TwitterShare("I lose in #MiniChase like a boss and survived " + time + ". Lose like a boss too! http://studio.example/minichase", imageShot);
		}
		if (choice == 1)
		{
			SPShareUtility.TwitterShare("I've survived for " + time + " in #MiniChase ! You won't beat me! http://studio.example/minichase", imageShot);
		}
		if (choice == 2)
		{
			SPShareUtility.TwitterShare("I lose... again... but with style and I've survived for " + time + " playing #MiniChase http://studio.example/minichase", imageShot);
		}
		if (choice == 3)
		{
			SPShareUtility.TwitterShare("Crashing is awesome in #MiniChase I've survived for " + time + " Play now! http://studio.example/minichase", imageShot);
		}
	}

	public static void PostFacebook()
	{
		// Uses the same time format and random message choice as PostTwitter, sent through the
		// Facebook share call.
		string secsPad = string.Empty;
		if (secs < 10f)
		{
			secsPad = "0";
		}
		string minutesPad = string.Empty;
		if (minutes < 10f)
		{
			minutesPad = "0";
		}
		string miliPad = string.Empty;
		if (mili < 100f)
		{
			miliPad = "0";
			if (mili < 10f)
			{
				miliPad = "00";
			}
		}
		string time = minutesPad + minutes.ToString() + ":" + secsPad + secs.ToString() + ":" + miliPad + (int)mili;
		int choice = UnityEngine.Random.Range(0, 4);
		if (choice == 0)
		{
			SPShareUtility.FacebookShare("I lose in #MiniChase like a boss and survived " + time + ". Lose like a boss too! http://studio.example/minichase", imageShot);
		}
		if (choice == 1)
		{
			SPShareUtility.FacebookShare("I've survived for " + time + " in #MiniChase ! You won't beat me! http://studio.example/minichase", imageShot);
		}
		if (choice == 2)
		{
			SPShareUtility.FacebookShare("I lose... again... but with style and I've survived for " + time + " playing #MiniChase http://studio.example/minichase", imageShot);
		}
		if (choice == 3)
		{
			SPShareUtility.FacebookShare("Crashing is awesome in #MiniChase I've survived for " + time + " Play now! http://studio.example/minichase", imageShot);
		}
	}

	public static void ConnectGC()
	{
		// Sends no new request once a sign-in has succeeded; the result of a request arrives later
		// through ProcessAuthentication.
		if (!isGameCenter)
		{
			Social.localUser.Authenticate(ProcessAuthentication);
		}
	}

	public static void ProcessAuthentication(bool success)
	{
		if (success)
		{
			isGameCenter = true;
		}
		else
		{
			Debug.Log("Failed to authenticate gamecenter");
		}
	}

	public static void ShowLeaderboards()
	{
		if (isGameCenter)
		{
			Social.ShowLeaderboardUI();
		}
		else
		{
			// When no sign-in has succeeded, this call only starts one, and the UI appears only on
			// a later call.
			ConnectGC();
		}
	}

	public static void ShowAchievements()
	{
		if (isGameCenter)
		{
			Social.ShowAchievementsUI();
		}
		else
		{
			ConnectGC();
		}
	}

	public static void UpdateScore(long newScore)
	{
		// Scores are dropped, not queued, while no sign-in has succeeded.
		if (isGameCenter)
		{
			Social.ReportScore(newScore, "LEADERBOARD_ID", delegate(bool result)
			{
				if (result)
				{
					Debug.Log("Success score");
				}
				else
				{
					Debug.Log("Failed to report score");
				}
			});
		}
	}

	public static void UnlockAchievement(string idAchievement)
	{
		Debug.Log("Achievement " + idAchievement);
		if (isGameCenter)
		{
			// Reporting progress of 100 marks the achievement as fully unlocked.
			Social.ReportProgress(idAchievement, 100.0, delegate(bool result)
			{
				if (result)
				{
					Debug.Log("Success achievement");
				}
				else
				{
					Debug.Log("Failed to report achievement");
				}
			});
		}
	}

	public static void CheckSFXVol(AudioSource audio, bool isPlayer = false)
	{
		// Player sounds play at 0.8 and all others at 0.5; every sound is set to 0 when sound is
		// off.
		if (SndActive)
		{
			if (!isPlayer)
			{
				audio.volume = 0.5f;
			}
			else
			{
				audio.volume = 0.8f;
			}
		}
		else
		{
			audio.volume = 0f;
		}
	}

	public static void CheckMusicVol()
	{
		if (MusicActive)
		{
			// musicLoop is assigned only in PlayMusicInGame, so that method has to run before this
			// one.
			musicLoop.volume = 0.7f;
		}
		else
		{
			musicLoop.volume = 0f;
		}
	}

	public static void PlayMusicInGame()
	{
		// The music comes from the AudioSource on the singleton, whose object is kept across scene
		// loads.
		musicLoop = instance.GetComponent<AudioSource>();
		if (MusicActive)
		{
			musicLoop.volume = 0.7f;
		}
		else
		{
			musicLoop.volume = 0f;
		}
		musicLoop.pitch = 1f;
		musicLoop.clip = instance.inGameMusic;
		musicLoop.loop = true;
		musicLoop.Play();
	}

	public static void PlayMusicMenu()
	{
	}

	private void Awake()
	{
		levelFuel = levelFuelMax[0];
		// A second GameVar destroys its own object, so the first one stays the only instance.
		if (instance != null)
		{
			Destroy(gameObject);
		}
		else
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
			levelCoinMax[0] = 0;
			levelFuelMax[0] = 200f;
			listAchievements[0] = "ACHIEVEMENT_ID_0";
			listAchievements[1] = "ACHIEVEMENT_ID_1";
			listAchievements[2] = "ACHIEVEMENT_ID_2";
			listAchievements[3] = "ACHIEVEMENT_ID_3";
			listAchievements[4] = "ACHIEVEMENT_ID_4";
			listAchievements[5] = "ACHIEVEMENT_ID_5";
			listAchievements[6] = "ACHIEVEMENT_ID_6";
			listAchievements[7] = "ACHIEVEMENT_ID_7";
			listAchievements[8] = "ACHIEVEMENT_ID_8";
			for (int i = 0; i < achievements.Length; i++)
			{
				achievements[i] = false;
			}
			// Without a save file, the defaults stand: every achievement is false and the settings
			// keep their field initial values.
			if (File.Exists(Application.persistentDataPath + "/minichase.dat"))
			{
				BinaryFormatter binaryFormatter = new BinaryFormatter();
				binaryFormatter.Binder = new PlayerDataBinder();
				FileStream serializationStream = File.Open(Application.persistentDataPath + "/minichase.dat", FileMode.Open);
				// Deserialize resolves types through PlayerDataBinder, so a file naming any other
				// type throws here.
				PlayerData playerData = (PlayerData)binaryFormatter.Deserialize(serializationStream);
				serializationStream.Close();
				r_minutes = playerData.r_min;
				r_secs = playerData.r_secs;
				r_mili = playerData.r_mili;
				replayCont = playerData.replayCont;
				SndActive = playerData.SndActive;
				MusicActive = playerData.MusicActive;
				NO_ADS = playerData.NO_ADS;
				firstTimeCleanExec = playerData.firstTimeCleanExec;
				// Copies by index over GameVar's nine entries, so the saved array needs at least
				// nine.
				for (int j = 0; j < achievements.Length; j++)
				{
					achievements[j] = playerData.achievements[j];
				}
			}
		}
		// These lines run for every GameVar, including a duplicate that is being destroyed, and
		// allow only the two landscape orientations.
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.orientation = ScreenOrientation.AutoRotation;
	}

	public static void Save()
	{
		BinaryFormatter binaryFormatter = new BinaryFormatter();
		// File.Create replaces any existing save file, so each call writes the full current state.
		FileStream fileStream = File.Create(Application.persistentDataPath + "/minichase.dat");
		PlayerData playerData = new PlayerData();
		playerData.r_min = r_minutes;
		playerData.r_secs = r_secs;
		playerData.r_mili = r_mili;
		playerData.SndActive = SndActive;
		playerData.MusicActive = MusicActive;
		playerData.replayCont = replayCont;
		playerData.NO_ADS = NO_ADS;
		playerData.firstTimeCleanExec = firstTimeCleanExec;
		for (int i = 0; i < achievements.Length; i++)
		{
			playerData.achievements[i] = achievements[i];
		}
		binaryFormatter.Serialize(fileStream, playerData);
		fileStream.Close();
	}
}
