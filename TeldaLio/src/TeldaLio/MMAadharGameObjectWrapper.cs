namespace TeldaLio
{
	/// <summary>
	/// Holds the game's static configuration; Instance is set once it has been initiated.
	/// </summary>
	public class MMAadharGameObjectWrapper
	{
		public static MMAadharGameObjectWrapper Instance;
		public static IStaticConfiguration staticConfig;

		private MMAadharGameObjectWrapper() { }

		public static void Initiate(IStaticConfiguration config)
		{
			staticConfig = config;
			if (Instance == null)
			{
				Instance = new MMAadharGameObjectWrapper();
			}
		}
	}
}
