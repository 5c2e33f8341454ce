/*
 * Checks the level-flow screens one component at a time: the ready/go sequence, out-of-fuel and
 * lose messages, the end-of-level coin, the level-select buttons and the score tally. Each test
 * builds only the objects its component reads, activates it and steps frames. Animation events
 * such as StartGOGOGO or ShowLevelFailed are sent with SendMessage at the point the test checks.
 * The constructor clears the static level unlocks and scores and turns sound on, since static
 * values carry between tests.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
	public LevelTests()
	{
		GameVar.currentLevel = 0;
		System.Array.Clear(GameVar.levels);
		System.Array.Clear(GameVar.scoreLevel);
		GameVar.SndActive = true;
	}

	[Fact]
	public void ReadyShowsTheHudAndCuesThenGoStartsTheGame()
	{
		// canGO must start false so the test can see that only StartGame opens it.
		GameVar.canGO = false;
		GameObject gameVar = Make("GameVar");
		gameVar.AddComponent<AudioSource>();
		gameVar.AddComponent<GameVar>();
		GameObject go = Make("GameReady");
		Animator animator = go.AddComponent<Animator>();
		ReadyGOGO ready = go.AddComponent<ReadyGOGO>();
		ready.HUDGame = Make("HUD", null, false);
		// One animator serves both the ready and the go animation, so both of their flags are read
		// from it.
		ready.readyAnimator = ready.gogogoAnimator = animator;
		ready.sfxReady = Make("Ready").AddComponent<AudioSource>();
		ready.sfxGo = Make("Go").AddComponent<AudioSource>();
		// Until isReadyAnim is set, ten frames pass with the HUD still hidden.
		Frames(10);
		Assert.False(ready.HUDGame.activeSelf);

		ready.isReadyAnim = true;
		// 14 frames after the flag is set, the HUD is on but the ready sound is not. The sound and
		// the showReady flag start within the next 2 frames.
		Frames(14);
		Assert.True(ready.HUDGame.activeSelf);
		Assert.False(ready.sfxReady.isPlaying);
		Frames(2);
		Assert.True(ready.sfxReady.isPlaying && animator.GetBool("showReady"));
		// Starting the go animation plays its sound but does not yet allow movement. Only
		// StartGame does.
		go.SendMessage("StartGOGOGO");
		Assert.True(ready.sfxGo.isPlaying && animator.GetBool("showGOGOGO"));
		Assert.False(GameVar.canGO);
		go.SendMessage("StartGame");
		Assert.True(GameVar.canGO);
	}

	[Fact]
	public void OutOfFuelHidesTheHudThenShowsLevelFailed()
	{
		GameObject go = Make("OutOfFuel", null, false);
		go.AddComponent<Animator>();
		CtrlOutOfFuel outOfFuel = go.AddComponent<CtrlOutOfFuel>();
		outOfFuel.HUDGame = Make("HUD");
		outOfFuel.LevelFailed = Make("LevelFailed", null, false);
		go.SetActive(true);
		// The HUD is hidden on the first frame after activation, and ShowLevelFailed then shows
		// the failure screen.
		Engine.Frame(1f / 30f);
		Assert.False(outOfFuel.HUDGame.activeSelf);
		go.SendMessage("ShowLevelFailed");
		Assert.True(outOfFuel.LevelFailed.activeSelf);
	}

	[Theory]
	[InlineData("FUEL", "FUEL|SADNESS")]
	[InlineData("", "^GIVEN$")]
	public void TheLoseMessageFollowsTheReasonAndIsTypedAfterADelay(string reason, string expected)
	{
		// With reason FUEL the message is replaced by a fuel text, which the pattern matches
		// loosely. With an empty reason the given Message is kept. In both cases the typed text
		// ends equal to Message.
		GameVar.loseReason = reason;
		GameObject go = Make("Died", null, false);
		TextDied died = go.AddComponent<TextDied>();
		died.textDied = go.AddComponent<Text>();
		died.Message = "GIVEN";
		go.SetActive(true);
		// At 20 frames (about 0.67 s) nothing has been typed yet. By 220 frames the whole message
		// is shown.
		Frames(20);
		Assert.Equal(string.Empty, died.textDied.text);
		Frames(200);
		Assert.Matches(expected, died.textDied.text);
		Assert.Equal(died.Message, died.textDied.text);
	}

	[Theory]
	[InlineData(170, true)]
	[InlineData(180, false)]
	public void TheEndCoinIsGoldOnlyAtTheLevelsMaximum(int scoreMax, bool gold)
	{
		// With 7 coins and 2 lives unchanged, a level maximum of 170 gives the gold coin and the
		// light, while 180 gives silver. So the score reached is at least 170 and below 180.
		GameVar.levelCoin = 7;
		PlayerController.lives = 2;
		GameVar.scoreMax[0] = scoreMax;
		GameObject go = Make("Coin", null, false);
		Image image = go.AddComponent<Image>();
		EndGameCoin coin = go.AddComponent<EndGameCoin>();
		coin.goldCoin = new Sprite();
		coin.silverCoin = new Sprite();
		coin.LightCanvas = Make("Light");
		go.SetActive(true);
		Engine.Frame(1f / 30f);
		Assert.Same(gold ? coin.goldCoin : coin.silverCoin, image.sprite);
		Assert.Equal(gold, coin.LightCanvas.activeSelf);
	}

	/// <summary>
	/// Builds an inactive button with the four child objects the Levels component looks up by name,
	/// then activates it.
	/// </summary>
	private GameObject LevelButton(int level)
	{
		GameObject button = Make("Level" + level, null, false);
		button.AddComponent<Levels>().level = level;
		foreach (string child in new[] { "White", "Locked", "Lvl", "Coin" })
		{
			Make(child, button);
		}
		button.SetActive(true);
		return button;
	}

	[Fact]
	public void LevelButtonsShowLockAndCoinAndAClickLoadsTheLevel()
	{
		// Level 3 is unlocked with a score equal to its maximum, level 5 is unlocked without a
		// score, and level 4 stays locked.
		GameVar.levels[3] = GameVar.levels[5] = true;
		GameVar.scoreLevel[3] = 50;
		GameVar.scoreMax[3] = 50;
		GameObject menu = Make("Menu");
		AudioSource click = menu.AddComponent<AudioSource>();
		menu.AddComponent<MenuCtrl>();
		GameObject scored = LevelButton(3), locked = LevelButton(4), unscored = LevelButton(5);
		GameObject small = Make("SmallCoin", null, false);
		Image smallImage = small.AddComponent<Image>();
		LevelCoinSmall smallCoin = small.AddComponent<LevelCoinSmall>();
		smallCoin.level = 3;
		smallCoin.goldCoin = new Sprite();
		small.SetActive(true);
		Engine.Frame(1f / 30f);

		// Scored: the lock is hidden and the coin shown. Unscored: the number is shown without a
		// coin. Locked: neither number nor coin. The small coin for level 3 is gold.
		Assert.False(scored.transform.FindChild("Locked").gameObject.activeSelf);
		Assert.True(scored.transform.FindChild("Coin").gameObject.activeSelf);
		Assert.False(unscored.transform.FindChild("Coin").gameObject.activeSelf);
		Assert.True(unscored.transform.FindChild("Lvl").gameObject.activeSelf);
		Assert.False(locked.transform.FindChild("Lvl").gameObject.activeSelf || locked.transform.FindChild("Coin").gameObject.activeSelf);
		Assert.Same(smallCoin.goldCoin, smallImage.sprite);

		// Presses on a locked level light nothing and play no click.
		locked.SendMessage("PointerDown");
		locked.SendMessage("PointerClick");
		Assert.False(locked.transform.FindChild("White").gameObject.activeSelf || click.isPlaying);
		scored.SendMessage("PointerDown");
		Assert.True(scored.transform.FindChild("White").gameObject.activeSelf);
		scored.SendMessage("PointerUp");
		Assert.False(scored.transform.FindChild("White").gameObject.activeSelf);
		// A click on an unlocked level plays the click, sets the current level and loads the scene
		// named "level" plus its number. It also destroys the button, which then compares false.
		scored.SendMessage("PointerClick");
		Assert.True(click.isPlaying);
		Assert.Equal(3, GameVar.currentLevel);
		Assert.Equal("level3", Application.loadedLevelName);
		Assert.False(scored);
	}

	[Fact]
	public void TheTallyCountsUpToTheTotalInAboutASecond()
	{
		GameVar.scoreTotal = 100;
		GameVar.scoreTotalMax = 240;
		GameObject go = Make("Tally");
		AudioSource sound = go.AddComponent<AudioSource>();
		LevelScoreText tally = go.AddComponent<LevelScoreText>();
		tally.scoreText = go.AddComponent<Text>();
		Engine.Frame(1f / 30f);
		go.SendMessage("ActivateThis");
		Assert.True(sound.isPlaying);
		// 16 frames is about 0.53 s, roughly half of the count toward 100, so either 49 or 50 is
		// accepted. By 36 frames the full total shows and the counting sound has stopped.
		Frames(16);
		Assert.Matches("^(49|50) / 240$", tally.scoreText.text);
		Frames(20);
		Assert.Equal("100 / 240", tally.scoreText.text);
		Assert.False(sound.isPlaying);
	}
}
