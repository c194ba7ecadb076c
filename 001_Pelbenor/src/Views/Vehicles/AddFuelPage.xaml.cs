namespace Pelbenor.Views.Vehicles;

public partial class AddFuelPage : ContentPage
{
	/// <summary>
	/// No BindingContext is set here; the bindings expect an AddVehicleFuelViewModel supplied from outside.
	/// </summary>
	public AddFuelPage()
	{
		InitializeComponent();
	}
}
