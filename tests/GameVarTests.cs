using UnityEngine;
using Xunit;

public class GameVarTests : SceneTest
{
	[Fact]
	public void SaveThenFirstAwakeReadsTheFileBack()
	{
		GameVar.SndActive = false;
		GameVar.MusicActive = false;
		GameVar.r_secs = 42f;
		GameVar.Save();
		GameVar.SndActive = GameVar.MusicActive = true;
		GameVar.r_secs = 0f;

		Make("GameVar").AddComponent<GameVar>();

		Assert.False(GameVar.SndActive);
		Assert.False(GameVar.MusicActive);
		Assert.Equal(42f, GameVar.r_secs);
	}
}
