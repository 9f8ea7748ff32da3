/*
 * Checks the uploads that the game's boot starts. Each upload posts JSON to /dbGodsView/upload
 * carrying a type, the stored mmid, mmsecret and game name, and base64 of gzipped data. Gunzip
 * reverses that encoding so the payloads can be compared with the log, ledger and persistent DB
 * files. The second test shortens the upload interval to show that refused uploads and a missing
 * ledger are retried.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Newtonsoft.Json.Linq;
using TeldaLio;
using Xunit;

public class UploadTests : SandboxTest
{
	private static byte[] Gunzip(string base64)
	{
		using (var gzip = new GZipStream(new MemoryStream(System.Convert.FromBase64String(base64)), CompressionMode.Decompress))
		using (var bytes = new MemoryStream())
		{
			gzip.CopyTo(bytes);
			return bytes.ToArray();
		}
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void UploadsTheLogTheLedgerAndThePersistentDB(bool withLedger)
	{
		using (var server = new LoopbackServer())
		{
			PersistentDB.getInstance().Set<string>("mmid", "m-1");
			PersistentDB.getInstance().Set<string>("mmsecret", "s-1");
			PersistentDB.getInstance().Set<string>("game_name", "ludo");
			MMLogger.Info("before upload");
			string ledger = LedgerManager.getInstance().GetLedgerFilePath();
			if (withLedger)
			{
				File.WriteAllBytes(ledger, new byte[] { 1, 2, 3, 250 });
			}
			// The game's boot initiates the SDK and starts the uploads.
			new GameScene(server.Url);
			// Two uploads are expected without a ledger and three with one.
			PumpUntil(() => server.Count("/dbGodsView/upload") == (withLedger ? 3 : 2));
			Pump(300);

			var uploads = server.Requests.Where(r => r.Path == "/dbGodsView/upload").Select(r => JObject.Parse(r.Body)).ToDictionary(b => (string)b["type"]);
			Assert.Equal(withLedger ? new[] { "DEBUGLOGS", "LEDGER", "PDB" } : new[] { "DEBUGLOGS", "PDB" }, uploads.Keys.OrderBy(k => k));
			Assert.All(uploads.Values, b => Assert.Equal(("m-1", "s-1", "ludo"), ((string)b["mmid"], (string)b["mmsecret"], (string)b["game_name"])));
			var log = Gunzip((string)uploads["DEBUGLOGS"]["data"]);
			// The upload is compared with the start of the current log file, which may have gained
			// more lines since it was sent.
			Assert.Equal(File.ReadAllBytes(MMLogger.GetLogFilePath()).Take(log.Length), log);
			Assert.Contains("before upload", System.Text.Encoding.UTF8.GetString(log));
			Assert.Equal(File.ReadAllBytes(PersistentDB.getInstance().GetPathForPersistentDB()), Gunzip((string)uploads["PDB"]["data"]));
			if (withLedger)
			{
				Assert.Equal(File.ReadAllBytes(ledger), Gunzip((string)uploads["LEDGER"]["data"]));
			}
		}
	}

	[Fact]
	public void AnUploadThatIsRefusedOrFindsNoFileRunsAgainAtTheNextInterval()
	{
		long interval = FileUploader.UPLOAD_CRON_TIMEGAP;
		// An interval of 1 lets retries happen within the test timeout. The finally block restores
		// it because the field is static and shared with the other tests.
		FileUploader.UPLOAD_CRON_TIMEGAP = 1;
		try
		{
			using (var server = new LoopbackServer { Answer = "{\"success\":false}" })
			{
				new GameScene(server.Url);
				// These two uploads are the log and the persistent DB, since no ledger exists yet.
				PumpUntil(() => server.Count("/dbGodsView/upload") == 2);
				// The ledger appears only after the first run found none.
				File.WriteAllBytes(LedgerManager.getInstance().GetLedgerFilePath(), new byte[] { 7 });
				Func<string, int> uploads = type => { lock (server.Requests) { return server.Requests.Count(r => r.Path == "/dbGodsView/upload" && (string)JObject.Parse(r.Body)["type"] == type); } };
				// Waits until the ledger has been sent and the other two files have each been sent
				// again.
				PumpUntil(() => uploads("LEDGER") == 1 && uploads("DEBUGLOGS") >= 2 && uploads("PDB") >= 2);
			}
		}
		finally
		{
			FileUploader.UPLOAD_CRON_TIMEGAP = interval;
		}
	}
}
