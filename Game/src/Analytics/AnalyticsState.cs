/// <summary>
/// What the analytics know about the game being set up; each event is logged with these values.
/// </summary>
public class AnalyticsState
{
	private static AnalyticsState _instance;

	public string _sourceScreen = string.Empty;

	public bool _didResume;

	public ChoiceState.Choices _CurrentChoice = ChoiceState.Choices.NONE;

	public PlayerSetTypeState.PlayerSetupType _CurrentChoiceDetail = PlayerSetTypeState.PlayerSetupType.NONE;

	public static AnalyticsState getInstance()
	{
		if (_instance == null)
		{
			_instance = new AnalyticsState();
		}
		return _instance;
	}

	public void NextAnalyticEvent(eAnalyticsEvent analyticsEvent)
	{
		string variant = TeldaLio.PersistentDB.getInstance().Get<string>(HardCodedExperiments.CHOICE_AMPLITUDE, "");
		TeldaLio.MMLogger.Info("Analytics event " + analyticsEvent
			+ " source=" + _sourceScreen
			+ " resume=" + _didResume
			+ " choice=" + _CurrentChoice
			+ " detail=" + _CurrentChoiceDetail
			+ " variant=" + variant);
	}
}
