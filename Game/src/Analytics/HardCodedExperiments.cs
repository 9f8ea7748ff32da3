/// <summary>
/// PersistentDB keys of the experiments: CHOICE holds the variant number of the choice order,
/// CHOICE_AMPLITUDE the name of the variant shown, for the analytics.
/// </summary>
public static class HardCodedExperiments
{
	public const string CHOICE = "experiment_choice";
	public const string CHOICE_AMPLITUDE = "experiment_choice_amplitude";
}
