/*
 * Checks that a dispatch changes state at once but publishes only on Update, once, with only the
 * choice element's changed flag set. The flags must be cleared afterwards, so a second Update
 * publishes nothing.
 */
using System;
using System.Collections.Generic;
using Xunit;

public class StoreTests : SandboxTest
{
	[Fact]
	public void UpdatePublishesOnceWithOnlyTheChangedElementFlaggedThenClearsTheFlags()
	{
		var published = new List<(bool Choice, bool Mode, bool Display)>();
		using (LPUnidux.LPStore.Subject.Subscribe(s => published.Add((s.Choice.IsStateChanged, s.Mode.IsStateChanged, s.ActiveDisplay.IsStateChanged))))
		{
			LPUnidux.Dispatch(new SetRoomCode.Action { RoomCode = "QW3RT" });
			Assert.Equal("QW3RT", LPUnidux.LPStore.State.Choice.RoomCode);
			LPUnidux.LPStore.Update();
			LPUnidux.LPStore.Update();
			Assert.Equal(new[] { (true, false, false) }, published);
			Assert.False(LPUnidux.LPStore.State.Choice.IsStateChanged);
		}
	}
}
