/*
 * Gives the ledger file's path, ledger.db in the root folder, through one lazily created shared
 * instance.
 */
namespace TeldaLio
{
	public class LedgerManager
	{
		private static LedgerManager _Instance;

		private LedgerManager() { }

		public static LedgerManager getInstance()
		{
			if (_Instance == null)
			{
				_Instance = new LedgerManager();
			}
			return _Instance;
		}

		public string GetLedgerFilePath()
		{
			return AndroidUnityBridge.getInstance().GetRootDir() + "/ledger.db";
		}
	}
}
