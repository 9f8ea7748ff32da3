using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The game's scene, built as the host builds it, driven by taps and frames.</summary>
public abstract class SceneTest : SandboxTest
{
	protected GameScene Scene;

	protected static LPUIState State { get { return LPUnidux.LPStore.State; } }
	protected static SceneNavigationManager Router { get { return LPUnidux.Router; } }

	protected void Build()
	{
		// Nothing listens on port 1: the SDK's pings fail at once.
		Scene = new GameScene("http://127.0.0.1:1");
		Frame();
	}

	protected static void Frame()
	{
		FrameLoop.RunFrame();
	}

	protected static void Tap(Button button)
	{
		Assert.True(button.Click(), button.name + " cannot be tapped");
		Frame();
	}

	protected static void Dispatch<TAction>(TAction action)
	{
		LPUnidux.Dispatch(action);
	}
}
