/*
 * Round-trips values through PersistentDB. The data file must be created under the sandbox root
 * and typed values must read back. A missing key must yield the given default, and a string with
 * quotes and SQL text must be stored verbatim.
 */
using System.IO;
using TeldaLio;
using Xunit;

public class PersistentDBTests : SandboxTest
{
	[Fact]
	public void ValueSetIsReadBackFromTheFileAndAMissingKeyGivesTheDefault()
	{
		PersistentDB.getInstance().Set<int>("choice", 2);
		PersistentDB.getInstance().Set<Language>("Language", Language.HINDI);
		PersistentDB.getInstance().Set<string>("game_name", "it's; DROP TABLE keyvalue;--");
		Assert.True(File.Exists(Path.Combine(Root, "persistent.db")));
		Assert.Equal(2, PersistentDB.getInstance().Get<int>("choice", 0));
		Assert.Equal(Language.HINDI, PersistentDB.getInstance().Get<Language>("Language", Language.ENGLISH));
		Assert.Equal(7, PersistentDB.getInstance().Get<int>("missing", 7));
		Assert.Equal("it's; DROP TABLE keyvalue;--", PersistentDB.getInstance().GetGameName());
		Assert.Equal("", PersistentDB.getInstance().GetMMId());
	}
}
