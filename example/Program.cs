// Plays the engine's part: builds the lasting objects of the first scene and one level from the
// game's real scripts, runs about 10 s of frames at 30 a second, and acts as the scene's
// animations and a player would.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Points the save folder at a subfolder of the temp directory; CreateDirectory returns the folder
// whether or not it already exists, so repeated runs share the same save file.
Application.persistentDataPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "minichase-example")).FullName;

// Vector3 is a struct, so a parameter default can only be all zeros; the nullable scale is what
// lets an omitted scale become (1, 1, 1).
GameObject Make(string name, GameObject parent = null, Vector3 position = default, Vector3? scale = null)
{
	GameObject go = new GameObject(name);
	go.transform.SetParent(parent?.transform);
	go.transform.position = position;
	go.transform.localScale = scale ?? new Vector3(1f, 1f, 1f);
	return go;
}

// The first scene's lasting objects.
GameObject gameVarGO = Make("GameVar");
// The AudioSource goes on first: GameVarGO is active, so AddComponent<GameVar> runs its Awake at
// once, and anything Awake looks up must already be there.
gameVarGO.AddComponent<AudioSource>();
// This assignment lands after Awake has run but before the first frame calls Start.
gameVarGO.AddComponent<GameVar>().inGameMusic = new AudioClip { name = "level music" };
Make("InApps").AddComponent<InApps>();
// One game is already over, so the next interstitial is cached now.
iADS.bannerCont = 1;
// bannerCont is set before iADS is added, because its Awake runs inside AddComponent.
Make("iADS").AddComponent<iADS>();

// The level: ground, and the thief car on a linear route of flags.
Make("Ground", null, new Vector3(0f, -0.5f, 30f), new Vector3(200f, 1f, 200f)).AddComponent<Collider>();
// The ground's top is at y 0, so a car driving on it passes through flag boxes 4 units wide; Node0
// spans x -2..2, y -2..2 and z 10..14.
GameObject[] nodes = new[] { new Vector3(0f, 0f, 12f), new Vector3(8f, 0f, 24f), new Vector3(8f, 0f, 36f) }
	.Select((p, i) => Make("Node" + i, null, p, new Vector3(4f, 4f, 4f))).ToArray();
foreach (GameObject node in nodes)
{
	node.tag = "ThiefFlag";
	node.AddComponent<Collider>().isTrigger = true;
}
GameObject thiefGO = Make("Thief");
thiefGO.AddComponent<CharacterController>();
ThiefController thief = thiefGO.AddComponent<ThiefController>();
thief.Nodes = nodes;
// The coin and fuel templates sit 50 units below the ground; Instantiate names their copies with
// "(Clone)", which the frame loop counts as drops.
thief.CoinPrefab = Make("Coin", null, new Vector3(0f, -50f, 0f));
thief.FuelGO = Make("Fuel", null, new Vector3(0f, -50f, 0f));
thief.isDropFuel = true;

// The intro: one dialog panel, the tutorial message, the controls and the ready screen.
GameObject introGO = Make("Intro");
// Intro stays inactive while it is wired, so none of its scripts wakes before its fields are set.
introGO.SetActive(false);
CtrlInitMsg intro = introGO.AddComponent<CtrlInitMsg>();
GameObject panel = Make("ProtaMsg", introGO);
GameObject tap = Make("Tap", panel);
tap.SetActive(false);
CtrlMsgs msgs = panel.AddComponent<CtrlMsgs>();
msgs.InitMsg = introGO;
msgs.TapContainer = tap;
Animator panelAnimator = panel.AddComponent<Animator>();
GameObject textGO = Make("Text", panel);
Text dialogText = textGO.AddComponent<Text>();
TextWriter writer = textGO.AddComponent<TextWriter>();
writer.tapToContinue = tap;
GameObject portrait = Make("Portrait", panel);
portrait.AddComponent<Image>();
portrait.AddComponent<MsgSprites>().sprites = new[] { new Sprite { name = "thief" }, new Sprite { name = "cop" } };
intro.gameMsgs = new[] { panel };
intro.textMsg = new[] { "CATCH ME IF YOU CAN, COPS!" };
intro.charFrame = new[] { 1 };
intro.showDialogs = intro.showMsg = true;
intro.ProtaMsg = panel;
intro.EnemMsg = Make("EnemMsg", introGO);
intro.TapMsg = tap;
intro.MessageTutorial = Make("Tutorial", introGO);
Animator tutorialAnimator = intro.MessageTutorial.AddComponent<Animator>();
intro.MessageTutorial.SetActive(false);
intro.Controls = Make("Controls", introGO);
intro.Controls.SetActive(false);
Animator controlsAnimator = intro.Controls.AddComponent<Animator>();
intro.GameReadyGO = Make("GameReady");
intro.GameReadyGO.SetActive(false);
intro.GameReadyGO.AddComponent<Animator>();
ReadyGOGO ready = intro.GameReadyGO.AddComponent<ReadyGOGO>();
ready.HUDGame = Make("HUD");
ready.HUDGame.SetActive(false);
ready.gogogoAnimator = ready.readyAnimator = intro.GameReadyGO.GetComponent<Animator>();
ready.sfxGo = Make("GoCue").AddComponent<AudioSource>();
ready.sfxReady = Make("ReadyCue").AddComponent<AudioSource>();
// Activating runs Awake on CtrlInitMsg, then on the active children in order: CtrlMsgs, TextWriter
// and MsgSprites under ProtaMsg, then EnemMsg. Tap, Tutorial and Controls are inactive and are
// skipped; GameReady is a separate root and waits for its own activation.
introGO.SetActive(true);

int passed = 0;
int drops = 0;
// -1 means the ready screen has not appeared yet.
float readyTime = -1f;
// 300 frames at 1/30 s each make 10 s; frame 30 is at 1.00 s.
for (int frame = 1; frame <= 300; frame++)
{
	float time = frame / 30f;
	// The player taps when the tap prompt shows.
	Input.mouseHeld = tap.activeSelf && !Input.mouseHeld;
	Engine.Frame(1f / 30f);
	// Stands in for the panel's hide animation, whose event would call ReadyToEnd.
	if (writer.isTextReady && panelAnimator.GetBool("shouldHide"))
	{
		Console.WriteLine($"{time:F2}s dialog: {dialogText.text}");
		panel.SendMessage("ReadyToEnd");
	}
	// Acts as a player tapping the tutorial, then as the animation event that brings up the ready
	// screen.
	if (intro.MessageTutorial.activeSelf && !tutorialAnimator.GetBool("shouldHide"))
	{
		Console.WriteLine($"{time:F2}s tutorial shown");
		introGO.SendMessage("ClickTutorial");
		introGO.SendMessage("ShowReadyGo");
	}
	if (intro.Controls.activeSelf && !controlsAnimator.GetBool("shouldHide"))
	{
		introGO.SendMessage("ClickVirtualPad");
		Console.WriteLine($"{time:F2}s control chosen: " + (GameVar.isVirtualMove ? "virtual pad" : "buttons"));
		introGO.SendMessage("ShowReadyGo");
	}
	if (intro.GameReadyGO.activeSelf && readyTime < 0f)
	{
		readyTime = time;
		ready.isReadyAnim = true;
	}
	// One second after the ready screen first shows, sends the events its animation would send.
	// The canGO check stops the sends once the game has started.
	if (readyTime >= 0f && time - readyTime >= 1f && !GameVar.canGO)
	{
		intro.GameReadyGO.SendMessage("StartGOGOGO");
		intro.GameReadyGO.SendMessage("StartGame");
		Console.WriteLine($"{time:F2}s canGO: {GameVar.canGO}");
	}
	// Where keeps array order, and Skip(passed) drops the flags already printed. For example, once
	// Node0 is counted, passed is 1, and when Node1 hides, [Node0, Node1] skips to Node1. This
	// holds while the flags hide in array order.
	foreach (GameObject node in nodes.Where(n => !n.activeSelf).Skip(passed).ToList())
	{
		passed++;
		Console.WriteLine($"{time:F2}s thief passed {node.name} at {thiefGO.transform.position}");
	}
	// Engine.objects keeps creation order and copies are appended, so Skip(drops) leaves only
	// copies not yet printed, as long as earlier copies stay in the list.
	foreach (GameObject drop in Engine.objects.Where(o => o.name.EndsWith("(Clone)")).Skip(drops).ToList())
	{
		drops++;
		Console.WriteLine($"{time:F2}s thief dropped {drop.name.Replace("(Clone)", "")} at {drop.transform.position}");
	}
}
Console.WriteLine($"10.00s thief at {thiefGO.transform.position}");
