/*
 * Tests the thief car's node route, coin and fuel drops, looping and fall without ground.
 * MakeThief builds an optional wide floor, one trigger node per route point tagged ThiefFlag, and
 * the car with a CharacterController. It keeps nodes so tests can check or trigger each node. Node
 * reads the private currentNode field by reflection, and Count counts spawned copies by the
 * "(Clone)" suffix Instantiate gives them. The constructor clears the static pause and go flags,
 * which the route logic reads.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ThiefTests : SceneTest
{
	private GameObject[] nodes;

	public ThiefTests()
	{
		GameVar.isPaused = GameVar.canGO = false;
	}

	private ThiefController MakeThief(bool ground, params Vector3[] route)
	{
		if (ground)
		{
			GameObject floor = Make("Ground");
			floor.transform.position = new Vector3(0f, -0.5f, 0f);
			// The floor's top is at y = 0, and it reaches 100 units out on x and z.
			floor.transform.localScale = new Vector3(200f, 1f, 200f);
			floor.AddComponent<Collider>();
		}
		nodes = route.Select((p, i) => Make("Node" + i)).ToArray();
		for (int i = 0; i < nodes.Length; i++)
		{
			nodes[i].tag = "ThiefFlag";
			nodes[i].transform.position = route[i];
			nodes[i].transform.localScale = new Vector3(4f, 4f, 4f);
			// Each node is a 4-unit trigger, so the car registers it through OnTriggerEnter.
			nodes[i].AddComponent<Collider>().isTrigger = true;
		}
		GameObject car = Make("Thief");
		car.AddComponent<CharacterController>();
		ThiefController thief = car.AddComponent<ThiefController>();
		thief.Nodes = nodes;
		thief.CoinPrefab = Make("Coin");
		thief.FuelGO = Make("Fuel");
		return thief;
	}

	private static int Count(string name) => Engine.objects.Count(o => o.name == name + "(Clone)");

	/// <summary>
	/// currentNode is private, so it is read through reflection only to check which node is next.
	/// </summary>
	private static int Node(ThiefController thief) =>
		(int)typeof(ThiefController).GetField("currentNode", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(thief);

	[Fact]
	public void TheThiefDrivesItsRouteDroppingCoinsAndFuel()
	{
		ThiefController thief = MakeThief(true, new Vector3(0f, 0f, 12f), new Vector3(8f, 0f, 24f));
		thief.isDropFuel = true;
		Frames(45);
		// For the first 45 frames (1.5 s) the car has not left its start.
		Assert.Equal(0f, thief.transform.position.z);
		Frames(200);

		// After 245 frames both nodes of the linear route are switched off and the car rests on
		// the floor. Exactly seven coins and one fuel have been dropped, with the coins half a
		// unit above the ground.
		Assert.False(nodes[0].activeSelf || nodes[1].activeSelf);
		Assert.Equal(0f, thief.transform.position.y);
		Assert.Equal(7, Count("Coin"));
		Assert.Equal(1, Count("Fuel"));
		Assert.Equal(0.5f, Engine.objects.First(o => o.name == "Coin(Clone)").transform.position.y);
	}

	[Fact]
	public void LinearFlagsSwitchOffAndStopAtTheLastNodeWhileLoopFlagsCountOnlyInTurnAndWrap()
	{
		ThiefController thief = MakeThief(true, Vector3.zero, Vector3.zero);
		Collider node0 = nodes[0].GetComponent<Collider>(), node1 = nodes[1].GetComponent<Collider>();
		Collider other = Make("Wall").AddComponent<Collider>();
		// A collider without the node tag does not advance the route.
		thief.gameObject.SendMessage("OnTriggerEnter", other);
		Assert.Equal(0, Node(thief));
		thief.gameObject.SendMessage("OnTriggerEnter", node0);
		// On a linear route, hitting the last node again keeps the index at 1, and both nodes hit
		// are switched off.
		thief.gameObject.SendMessage("OnTriggerEnter", node1);
		thief.gameObject.SendMessage("OnTriggerEnter", node1);
		Assert.Equal(1, Node(thief));
		Assert.False(nodes[0].activeSelf || nodes[1].activeSelf);

		Engine.Clear();
		thief = MakeThief(true, Vector3.zero, Vector3.zero);
		thief.isLoop = true;
		// On a loop an out-of-turn node is ignored. Hitting node 1 in turn wraps the index back to
		// 0, and loop nodes stay active.
		thief.gameObject.SendMessage("OnTriggerEnter", nodes[1].GetComponent<Collider>());
		Assert.Equal(0, Node(thief));
		thief.gameObject.SendMessage("OnTriggerEnter", nodes[0].GetComponent<Collider>());
		Assert.Equal(1, Node(thief));
		thief.gameObject.SendMessage("OnTriggerEnter", nodes[1].GetComponent<Collider>());
		Assert.Equal(0, Node(thief));
		Assert.True(nodes[0].activeSelf && nodes[1].activeSelf);
	}

	[Fact]
	public void ALoopWaitsForGoAndCoinsStopAtCoinMax()
	{
		ThiefController thief = MakeThief(true, new Vector3(0f, 0f, 50f));
		thief.isLoop = true;
		thief.coinMax = 2;
		// A loop drops no coins until canGO is set. Once it is, drops stop at coinMax 2, and with
		// isDropFuel left unset no fuel appears.
		Frames(90);
		Assert.Equal(0, Count("Coin"));
		GameVar.canGO = true;
		Frames(150);
		Assert.Equal(2, Count("Coin"));
		Assert.Equal(0, Count("Fuel"));
	}

	[Fact]
	public void WithNoGroundTheCarFallsTumblesAndIsSwitchedOff()
	{
		ThiefController thief = MakeThief(false, new Vector3(0f, 0f, 50f));
		// Without a floor, the car falls below 0 and tilts within a second. By 90 frames it has
		// been switched off.
		Frames(30);
		Assert.True(thief.transform.position.y < 0f);
		Assert.NotEqual(0f, thief.transform.eulerAngles.x);
		Frames(60);
		Assert.False(thief.gameObject.activeSelf);
	}
}
