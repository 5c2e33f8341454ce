using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene, with its own save folder, and builds its objects with Make.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Clear();
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
	}

	protected static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent?.transform);
		go.SetActive(active);
		return go;
	}

	protected static void Frames(int count, float seconds = 1f / 30f)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Frame(seconds);
		}
	}

	/// <summary>
	/// What the action writes to standard output (Debug.Log and the plug-ins' stand-ins).
	/// </summary>
	protected static string Printed(Action action)
	{
		System.IO.TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
