/*
 * Exercises the on-screen controls and HUD pieces by building each object in an empty scene,
 * feeding it simulated pointer input and stepping the engine with Engine.Frame. MakePad and Hold
 * are shared helpers: every Hold sets the pointer and advances exactly one 1/30 s frame, so the
 * assertion after it sees what that frame produced. Several results are read from static members
 * such as VirtualMove.distance and VirtualButtons.HORIZONTAL rather than from an instance.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests : SceneTest
{
	/// <summary>
	/// Builds a pad centred at (100, 100) with its knob at the centre, then runs one frame with the
	/// pointer released so the pad starts idle.
	/// </summary>
	private VirtualMove MakePad()
	{
		Screen.width = 800;
		Input.mouseHeld = false;
		GameObject pad = Make("Pad", null, false);
		pad.transform.position = new Vector3(100f, 100f, 0f);
		VirtualMove move = pad.AddComponent<VirtualMove>();
		move.image = Make("Knob", pad).AddComponent<Image>();
		move.image.transform.localPosition = Vector3.zero;
		pad.SetActive(true);
		Engine.Frame(1f / 30f);
		return move;
	}

	private static void Hold(float x, float y)
	{
		Input.mouseHeld = true;
		Input.mousePosition = new Vector3(x, y, 0f);
		Engine.Frame(1f / 30f);
	}

	[Fact]
	public void TheKnobFollowsAHeldPointerAfterActivationAndGoesBackOnRelease()
	{
		VirtualMove move = MakePad();
		// Before ActivateButton a held pointer must not move the knob off the pad centre x of 100.
		Hold(130f, 100f);
		Assert.Equal(100f, move.image.transform.position.x);
		move.gameObject.SendMessage("ActivateButton");
		Hold(130f, 140f);
		Assert.Equal(new Vector3(130f, 140f, 0f).ToString(), move.image.transform.position.ToString());
		Assert.Equal(130f, VirtualMove.GetPosX(), 3);
		Assert.Equal(140f, VirtualMove.GetPosY(), 3);
		// The pointer is 30 right of and 40 above the centre, a distance of 50. Against a radius
		// of 155 that is 50/155 ≈ 0.323, and adding 0.3 gives about 0.623.
		Assert.Equal(50f / 155f + 0.3f, VirtualMove.distance, 5);
		// The same 30/40 offset is a 3-4-5 triangle, and atan(3/4) is 36.87 degrees, which is
		// expected here with a negative sign.
		Assert.Equal(-36.87f, VirtualMove.GetAngulo(), 2);

		Input.mouseHeld = false;
		Engine.Frame(1f / 30f);
		// On release the knob snaps back to the centre and the x reading resets to 0. A later hold
		// does not move the knob until the pad is activated again.
		Assert.Equal("(100.00, 100.00, 0.00)", move.image.transform.position.ToString());
		Assert.Equal(0f, VirtualMove.GetPosX());
		Hold(130f, 100f);
		Assert.Equal(100f, move.image.transform.position.x);
	}

	[Fact]
	public void StrengthIsFullAbovePoint54AndTheKnobStaysWithinTheRadius()
	{
		VirtualMove move = MakePad();
		move.ActivateButton();
		Hold(100f + 155f * 0.55f, 100f);
		Assert.Equal(1f, VirtualMove.distance);
		Hold(100f + 155f * 0.5f, 100f);
		Assert.Equal(0.8f, VirtualMove.distance, 5);
		// A pointer 500 below the centre is far past the radius. The strength stays 1 and the knob
		// is clamped 155 below the centre, at y = -55.
		Hold(100f, 100f - 500f);
		Assert.Equal(1f, VirtualMove.distance);
		Assert.Equal(100f - 155f, move.image.transform.position.y, 3);
	}

	[Fact]
	public void ButtonsSteerByScreenHalfAndAReleaseKeepsTheOtherHeldSide()
	{
		VirtualButtons buttons = Make("Buttons").AddComponent<VirtualButtons>();
		// A hold near the left edge steers -1 and one near the right edge steers +1. Releasing
		// returns 0.
		Hold(100f, 10f);
		Assert.Equal(-1, VirtualButtons.HORIZONTAL);
		Hold(700f, 10f);
		Assert.Equal(1, VirtualButtons.HORIZONTAL);
		Input.mouseHeld = false;
		Engine.Frame(1f / 30f);
		Assert.Equal(0, VirtualButtons.HORIZONTAL);

		// With both sides pressed, letting go of left leaves right's +1. Releasing right as well
		// gives 0.
		buttons.ClickLeft();
		buttons.ClickRight();
		buttons.ClickLeftUP();
		Assert.Equal(1, VirtualButtons.HORIZONTAL);
		buttons.ClickRightUp();
		Assert.Equal(0, VirtualButtons.HORIZONTAL);
	}

	[Fact]
	public void TheFpsCounterShowsTheMeanEveryInterval()
	{
		GameObject go = Make("FPS");
		HUDFPS fps = go.AddComponent<HUDFPS>();
		fps.uitext = go.AddComponent<Text>();
		// Ten frames of 0.04 s (0.4 s) have not yet reached the update interval, so the label is
		// still empty. After three more frames it shows 1 / 0.04 = 25 frames per second.
		Frames(10, 0.04f);
		Assert.Equal(string.Empty, fps.uitext.text);
		Frames(3, 0.04f);
		Assert.Equal("25.00 FPS", fps.uitext.text);
	}

	[Fact]
	public void CoptersSwitchOnAtTheirSecondWhileTheStatusIsEmpty()
	{
		SpawnCopter spawn = Make("Spawn").AddComponent<SpawnCopter>();
		spawn.Copters = Enumerable.Range(0, 5).Select(i => Make("Copter" + i, null, false)).ToArray();
		GameVar.minutes = 0f;
		GameVar.secs = 25f;
		// The first frame runs with the lose status, and no copter may switch on from it. Only
		// after the status is emptied does the frame at 15 seconds switch on the second copter
		// alone.
		GameVar.gameStatus = GameVar.LOSEGAME;
		Engine.Frame(1f / 30f);
		GameVar.gameStatus = string.Empty;
		GameVar.secs = 15f;
		Engine.Frame(1f / 30f);
		Assert.Equal(new[] { false, true, false, false, false }, spawn.Copters.Select(c => c.activeSelf));
	}

	[Fact]
	public void TheShadowShowsOnlyOverGroundAndTheLivesFollowThePlayer()
	{
		// The ground's top sits at y = 0, and it spans x and z from -5 to 5.
		GameObject ground = Make("Ground");
		ground.transform.position = new Vector3(0f, -0.5f, 0f);
		ground.transform.localScale = new Vector3(10f, 1f, 10f);
		ground.AddComponent<Collider>();
		GameObject player = Make("Player");
		player.transform.position = new Vector3(1.234f, 2f, 2.345f);
		GameObject shadowGO = Make("ShadowCtrl", null, false);
		ShadowCtrl shadow = shadowGO.AddComponent<ShadowCtrl>();
		shadow.player = player;
		shadow.shadow = Make("Shadow", null, false);
		shadowGO.SetActive(true);
		GameObject livesGO = Make("Lives", null, false);
		livesGO.AddComponent<LivesCtrl>().player = player;
		livesGO.SetActive(true);
		Frames(10);

		Assert.True(shadow.shadow.activeSelf);
		// The shadow lands just above the ground under the player, and the lives marker sits 0.3
		// above the player.
		Assert.Equal("(1.23, 0.02, 2.35)", shadowGO.transform.position.ToString());
		Assert.Equal("(1.23, 2.30, 2.34)", livesGO.transform.position.ToString());
		// At x = 50 the player is past the ground, so the shadow hides.
		player.transform.position = new Vector3(50f, 2f, 0f);
		Frames(10);
		Assert.False(shadow.shadow.activeSelf);
		// With the player at ground height the shadow is hidden again within one frame, even
		// though it was forced on.
		player.transform.position = new Vector3(0f, 0f, 0f);
		shadow.shadow.SetActive(true);
		Engine.Frame(1f / 30f);
		Assert.False(shadow.shadow.activeSelf);
	}

	[Fact]
	public void EffectsRemoveThemselvesInTimeAndTheDiamondSpins()
	{
		GameObject explosion = Make("Explosion");
		explosion.AddComponent<Explotion>();
		GameObject turbo = Make("Turbo");
		turbo.AddComponent<Turbo>();
		GameObject diamond = Make("Diamond");
		diamond.AddComponent<DiamondRotator>();
		// After 0.75 s both effects still exist and the diamond has turned 37.5 degrees, which is
		// 50 degrees per second. Unity objects compare false once destroyed, and the asserts below
		// rely on that.
		Frames(3, 0.25f);
		Assert.True(explosion && turbo);
		Assert.Equal(37.5f, diamond.transform.eulerAngles.z);
		Frames(1, 0.25f);
		// The explosion is gone by 1.0 s. The turbo survives to 1.75 s and is gone by 2.0 s.
		Assert.False(explosion);
		Frames(3, 0.25f);
		Assert.True(turbo);
		Frames(1, 0.25f);
		Assert.False(turbo);
	}

	[Fact]
	public void TheScoreLabelShowsTheScore()
	{
		GameObject go = Make("Score");
		Text text = go.AddComponent<Text>();
		go.AddComponent<Scoring>();
		Scoring.score = 120;
		Engine.Frame(1f / 30f);
		Assert.Equal("Score: 120", text.text);
	}
}
