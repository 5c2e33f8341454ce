/*
 * Drives the level intro through its dialog, tap-to-continue, hide animation and control choice,
 * with BuildIntro assembling one dialog panel that holds typed text, a portrait and a tap prompt.
 * A tap is simulated as a one-frame press followed by a release frame. Animation events such as
 * ReadyToEnd and ShowReadyGo are sent by hand with SendMessage so the asserts can follow each
 * step. The constructor resets the static GameVar progress flags, since they would otherwise carry
 * from one test into the next.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class IntroTests : SceneTest
{
	private GameObject panel;

	private TextWriter writer;

	private Image portrait;

	public IntroTests()
	{
		GameVar.currentLevel = 0;
		System.Array.Clear(GameVar.levels);
		GameVar.isRetry = false;
		GameVar.firstTimeController = true;
	}

	/// <summary>
	/// The intro with one dialog panel, as the level scene holds it.
	/// </summary>
	private CtrlInitMsg BuildIntro(bool showMsg)
	{
		GameObject go = Make("Intro", null, false);
		CtrlInitMsg intro = go.AddComponent<CtrlInitMsg>();
		panel = Make("ProtaMsg", go);
		GameObject tap = Make("Tap", panel, false);
		CtrlMsgs msgs = panel.AddComponent<CtrlMsgs>();
		msgs.InitMsg = go;
		msgs.TapContainer = tap;
		panel.AddComponent<Animator>();
		GameObject text = Make("Text", panel);
		text.AddComponent<Text>();
		writer = text.AddComponent<TextWriter>();
		writer.tapToContinue = tap;
		GameObject face = Make("Portrait", panel);
		portrait = face.AddComponent<Image>();
		face.AddComponent<MsgSprites>().sprites = new[] { new Sprite(), new Sprite() };
		intro.gameMsgs = new[] { panel };
		intro.textMsg = new[] { "RUN!" };
		// Frame index 1 is used for the only message, which is why the portrait is expected to
		// show sprites[1].
		intro.charFrame = new[] { 1 };
		intro.showDialogs = true;
		intro.showMsg = showMsg;
		intro.ProtaMsg = panel;
		intro.EnemMsg = Make("EnemMsg", go);
		intro.TapMsg = tap;
		intro.MessageTutorial = Make("Tutorial", go, false);
		intro.Controls = Make("Controls", go, false);
		intro.Controls.AddComponent<Animator>();
		intro.GameReadyGO = Make("GameReady", null, false);
		go.SetActive(true);
		return intro;
	}

	/// <summary>
	/// Presses for one frame and then releases for one frame, so the tap is seen as a full press
	/// and release.
	/// </summary>
	private static void Tap()
	{
		Input.mouseHeld = true;
		Engine.Frame(1f / 30f);
		Input.mouseHeld = false;
		Engine.Frame(1f / 30f);
	}

	[Fact]
	public void DialogIsTypedThenTheControlChoiceHandsOverToTheReadyScreen()
	{
		CtrlInitMsg intro = BuildIntro(false);
		Frames(30 + 4 + 40);

		Assert.Equal("RUN!", writer.GetComponent<Text>().text);
		Assert.Same(portrait.GetComponent<MsgSprites>().sprites[1], portrait.sprite);
		Assert.True(intro.TapMsg.activeSelf);
		Tap();
		// The tap after typing finishes asks the panel's animator to hide. ReadyToEnd stands for
		// the end of that animation.
		Assert.True(panel.GetComponent<Animator>().GetBool("shouldHide"));
		panel.SendMessage("ReadyToEnd");
		Assert.True(intro.Controls.activeSelf);
		// Picking the virtual pad sets the global flag. ShowReadyGo then activates the ready
		// screen and switches the intro itself off.
		intro.gameObject.SendMessage("ClickVirtualPad");
		Assert.True(GameVar.isVirtualMove);
		intro.gameObject.SendMessage("ShowReadyGo");
		Assert.True(intro.GameReadyGO.activeSelf);
		Assert.False(intro.gameObject.activeSelf);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AtLevelZeroTheDialogRunsUnlessTheNextLevelIsUnlocked(bool nextUnlocked)
	{
		// Unlocking level 1 skips the dialog at level 0: the writer and panel stay off and the
		// controls appear on the first frame.
		GameVar.levels[1] = nextUnlocked;
		CtrlInitMsg intro = BuildIntro(false);
		Engine.Frame(1f / 30f);

		Assert.Equal(!nextUnlocked, writer.isComponentActive);
		Assert.Equal(!nextUnlocked, panel.activeSelf);
		Assert.Equal(nextUnlocked, intro.Controls.activeSelf);
		Assert.False(GameVar.isRetry);
	}

	[Fact]
	public void ATapWhileTypingFinishesTheTextAndTheNextHidesThePanelBeforeTheTutorial()
	{
		CtrlInitMsg intro = BuildIntro(true);
		Frames(31);
		// The first tap lands while the text is still being typed and only completes it. The
		// second tap starts the hide, and with showMsg set the tutorial replaces the panel, whose
		// text is cleared.
		Tap();
		Assert.Equal("RUN!", writer.GetComponent<Text>().text);
		Assert.False(panel.GetComponent<Animator>().GetBool("shouldHide"));
		Tap();
		Assert.True(panel.GetComponent<Animator>().GetBool("shouldHide"));
		panel.SendMessage("ReadyToEnd");
		Assert.True(intro.MessageTutorial.activeSelf);
		Assert.False(panel.activeSelf);
		Assert.Equal(string.Empty, writer.GetComponent<Text>().text);
	}
}
