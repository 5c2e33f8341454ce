/*
 * Exercises GameVar's static state as the stubs run it: the save file under
 * Application.persistentDataPath, the per-run reset, the end-of-frame screenshot and the share
 * text, Play Games sign-in and reports, and the sound flags with the menu buttons. MakeGameVar
 * adds the AudioSource before GameVar because AddComponent on an active object runs Awake at once.
 * Output that the stubs write through Debug.Log is checked against the text Printed returns for
 * the action it is given.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class GameVarTests : SceneTest
{
	private static GameObject MakeGameVar()
	{
		GameObject go = Make("GameVar");
		go.AddComponent<AudioSource>();
		go.AddComponent<GameVar>().inGameMusic = new AudioClip();
		return go;
	}

	[Fact]
	public void SaveThenFirstAwakeReadsTheFileBack()
	{
		GameObject earlier = MakeGameVar();
		GameVar.SndActive = GameVar.MusicActive = GameVar.NO_ADS = GameVar.firstTimeCleanExec = false;
		GameVar.r_secs = 42f;
		GameVar.replayCont = 5;
		GameVar.achievements[8] = true;
		GameVar.Save();
		// Each value is set to its opposite after saving, so the asserts can pass only if the
		// second Awake reads them from the file.
		GameVar.SndActive = GameVar.MusicActive = GameVar.firstTimeCleanExec = true;
		GameVar.r_secs = 0f;
		GameVar.replayCont = 0;
		// The first GameVar is removed so the second one is not taken as a duplicate, which, as
		// the next test shows, destroys itself.
		Object.Destroy(earlier);

		MakeGameVar();

		Assert.False(GameVar.SndActive || GameVar.MusicActive || GameVar.NO_ADS || GameVar.firstTimeCleanExec);
		Assert.Equal(42f, GameVar.r_secs);
		Assert.Equal(5, GameVar.replayCont);
		Assert.True(GameVar.achievements[8]);
		// These values come from Awake itself rather than from the file.
		Assert.Equal(200f, GameVar.levelFuelMax[0]);
		Assert.Equal("ACHIEVEMENT_ID_8", GameVar.listAchievements[8]);
	}

	[Fact]
	public void TheSaveFileRefusesOtherTypesAndASecondGameVarDestroysItself()
	{
		using (FileStream file = File.Create(Application.persistentDataPath + "/minichase.dat"))
		{
#pragma warning disable SYSLIB0011
			new BinaryFormatter().Serialize(file, new System.Collections.Generic.List<int>());
#pragma warning restore SYSLIB0011
		}
		// Throws reaches the SerializationException directly because the stub's Engine.Call
		// invokes Awake with DoNotWrapExceptions.
		Assert.Throws<SerializationException>(() => MakeGameVar());

		File.Delete(Application.persistentDataPath + "/minichase.dat");
		// Clear also removes the GameVar object whose Awake failed, so the next one starts with no
		// file and no earlier instance.
		Engine.Clear();
		GameObject first = MakeGameVar();
		GameVar.SndActive = false;
		GameObject second = MakeGameVar();
		// The implicit bool is false for a destroyed object. SndActive keeps the false set after
		// the first Awake, so the second instance did not reload it.
		Assert.False(second);
		Assert.True(first);
		Assert.False(GameVar.SndActive);
	}

	[Fact]
	public void ResetPutsThePerRunStateBack()
	{
		GameVar.levelFuelMax[0] = 200f;
		GameVar.canGO = GameVar.isPaused = true;
		GameVar.levelFuel = 3f;
		GameVar.levelCoin = GameVar.score = 9;
		GameVar.gameStatus = GameVar.LOSEGAME;
		GameVar.minutes = GameVar.secs = GameVar.mili = 1f;
		Time.timeScale = 0f;

		GameVar.Reset();

		Assert.False(GameVar.canGO || GameVar.isPaused);
		// levelFuel goes back to levelFuelMax[0], which is 200 here.
		Assert.Equal(200f, GameVar.levelFuel);
		Assert.Equal(0, GameVar.levelCoin + GameVar.score);
		Assert.Equal("Intro", GameVar.gameStatus);
		Assert.Equal(0f, GameVar.minutes + GameVar.secs + GameVar.mili);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TheShotIsTakenAtTheEndOfTheFrameAndSharedWithThePaddedTime()
	{
		MakeGameVar();
		Engine.Frame(1f / 30f);
		GameVar.TakeShot();
		// TakeShot's coroutine runs only to its first yield; Engine.Frame resumes it at the end of
		// the next frame, and only then is the screen read.
		Assert.False(GameVar.imageShot.screenRead);
		Engine.Frame(1f / 30f);
		Assert.True(GameVar.imageShot.screenRead);

		GameVar.minutes = 3f;
		GameVar.secs = 7f;
		GameVar.mili = 45f;
		// Minutes and seconds are padded to two digits and milliseconds to three: 3, 7 and 45 give
		// 03:07:045. 800x480 is the stub screen's default size.
		Assert.Matches(@"^Twitter share: .* 03:07:045\D.*\[image 800x480\]", Printed(GameVar.PostTwitter));
		Assert.Matches(@"^Facebook share: .* 03:07:045\D.*\[image 800x480\]", Printed(GameVar.PostFacebook));
	}

	[Fact]
	public void TheSharedTimePadsOnlyWhatIsShort()
	{
		MakeGameVar();
		Engine.Frame(1f / 30f);
		GameVar.minutes = 12f;
		GameVar.secs = 34f;
		GameVar.mili = 5f;
		// Padding adds only the missing zeros: 5 becomes 005, while 12, 34 and 123 stay as they
		// are.
		Assert.Contains(" 12:34:005", Printed(GameVar.PostTwitter));
		GameVar.mili = 123f;
		Assert.Contains(" 12:34:123", Printed(GameVar.PostFacebook));
	}

	[Fact]
	public void StartSignsInToPlayGamesAndTheBoardsAndReportsGoThrough()
	{
		GameVar.isGameCenter = false;
		MakeGameVar();
		// The first frame runs GameVar's Start, which signs in; the stub's callback answers true,
		// which sets isGameCenter.
		Assert.Contains("Play Games: signed in", Printed(() => Engine.Frame(1f / 30f)));
		Assert.True(GameVar.isGameCenter);

		Assert.Contains("leaderboards shown", Printed(GameVar.ShowLeaderboards));
		Assert.Contains("achievements shown", Printed(GameVar.ShowAchievements));
		Assert.Contains("score 1500 reported to LEADERBOARD_ID", Printed(() => GameVar.UpdateScore(1500)));
		Assert.Contains("achievement ACHIEVEMENT_ID_2 at 100%", Printed(() => GameVar.UnlockAchievement("ACHIEVEMENT_ID_2")));
	}

	[Fact]
	public void NotSignedInTheBoardCallOnlySignsInAndNothingIsReported()
	{
		// Play Games is activated without a GameVar, so isGameCenter stays false and the reports
		// are never passed on to the platform.
		PlayGamesPlatform.Activate();
		GameVar.isGameCenter = false;
		Assert.DoesNotContain("score", Printed(() => GameVar.UpdateScore(1500)));
		Assert.DoesNotContain("Play Games", Printed(() => GameVar.UnlockAchievement("ACHIEVEMENT_ID_2")));

		string shown = Printed(GameVar.ShowLeaderboards);
		Assert.Contains("signed in", shown);
		Assert.DoesNotContain("leaderboards shown", shown);
		Assert.True(GameVar.isGameCenter);
	}

	[Fact]
	public void MusicPlaysInTheLevelAndTheButtonsAndVolumesFollowTheFlags()
	{
		GameVar.SndActive = GameVar.MusicActive = true;
		AudioSource music = MakeGameVar().GetComponent<AudioSource>();
		GameObject ready = Make("GameReady");
		ready.AddComponent<Animator>();
		ready.AddComponent<ReadyGOGO>();
		GameObject menu = Make("Menu", null, false);
		SndFX sndFX = menu.AddComponent<SndFX>();
		sndFX.BtSoundOn = Make("SoundOn");
		sndFX.BtSoundOff = Make("SoundOff");
		sndFX.BtMusicOn = Make("MusicOn");
		sndFX.BtMusicOff = Make("MusicOff");
		// The menu is activated only after its four buttons are set, so SndFX finds them when it
		// wakes.
		menu.SetActive(true);
		AudioSource sfx = Make("Sfx").AddComponent<AudioSource>();
		Make("NoSound").AddComponent<SoundChecker>();
		sfx.gameObject.AddComponent<SoundChecker>();
		Engine.Frame(1f / 30f);

		Assert.True(music.isPlaying && music.loop);
		Assert.Equal(0.7f, music.volume);
		Assert.Equal(0.5f, sfx.volume);
		Assert.False(sndFX.BtSoundOff.activeSelf || sndFX.BtMusicOff.activeSelf);
		menu.SendMessage("ClickMusic");
		menu.SendMessage("ClickSound");
		Assert.False(GameVar.MusicActive || GameVar.SndActive);
		Assert.True(sndFX.BtSoundOff.activeSelf && sndFX.BtMusicOff.activeSelf);
		Assert.False(sndFX.BtSoundOn.activeSelf || sndFX.BtMusicOn.activeSelf);
		GameVar.CheckMusicVol();
		GameVar.CheckSFXVol(sfx, true);
		// With both flags off, the music and effect volumes drop to zero; turning sound back on
		// gives the effect 0.8.
		Assert.Equal(0f, music.volume + sfx.volume);
		menu.SendMessage("ClickSound");
		GameVar.CheckSFXVol(sfx, true);
		Assert.Equal(0.8f, sfx.volume);
	}
}
