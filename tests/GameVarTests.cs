using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameVarTests
{
	public GameVarTests()
	{
		Engine.Clear();
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
	}

	[Fact]
	public void SaveThenFirstAwakeReadsTheFileBack()
	{
		GameVar.SndActive = false;
		GameVar.MusicActive = false;
		GameVar.r_secs = 42f;
		GameVar.Save();
		GameVar.SndActive = GameVar.MusicActive = true;
		GameVar.r_secs = 0f;

		new GameObject().AddComponent<GameVar>();

		Assert.False(GameVar.SndActive);
		Assert.False(GameVar.MusicActive);
		Assert.Equal(42f, GameVar.r_secs);
	}
}
