/*
 * Runs when the context installs. The four view models are bound by their own types, and the four
 * CanvasScaler fields are bound under string ids, so an injection point picks a scaler by naming
 * its id.
 */
using UnityEngine.UI;
using Zenject;

/// <summary>
/// Binds the screens' view models and canvas scalers, which the presenters receive by injection.
/// </summary>
public class GameInstaller : MonoInstaller
{
	public ChoiceScreenViewModel ChoiceScreenViewModel;
	public DisconnectionScreenViewModel DisconnectionScreenViewModel;
	public SummaryScreenViewModel SummaryScreenViewModel;
	public HeaderScreenViewModel HeaderScreenViewModel;

	public CanvasScaler ChoiceCanvasScalar;
	public CanvasScaler DisconnectCanvasScalar;
	public CanvasScaler SummaryCanvasScalar;
	public CanvasScaler HeaderScalar;

	public override void InstallBindings()
	{
		Container.BindInstance(ChoiceScreenViewModel);
		Container.BindInstance(DisconnectionScreenViewModel);
		Container.BindInstance(SummaryScreenViewModel);
		Container.BindInstance(HeaderScreenViewModel);

		// The four scalers share one type, so the id string is the only thing telling them apart.
		// It must match the id used at the injection point.
		Container.BindInstance(ChoiceCanvasScalar).WithId("ChoiceCanvasScalar");
		Container.BindInstance(DisconnectCanvasScalar).WithId("DisconnectCanvasScalar");
		Container.BindInstance(SummaryCanvasScalar).WithId("SummaryCanvasScalar");
		Container.BindInstance(HeaderScalar).WithId("HeaderScalar");
	}
}
