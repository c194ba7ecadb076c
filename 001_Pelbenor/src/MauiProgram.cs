using Pelbenor.Models;
using Pelbenor.Views.Admin;
using Pelbenor.Views.Driver;
using Pelbenor.Views.Vehicles;
using Prism.Navigation;

namespace Pelbenor;

public static class MauiProgram
{
	/// <summary>
	/// Called by the platform: the window opens on a NavigationPage whose first page is the home page of
	/// the session stored in Preferences, else LoginPage.
	/// </summary>
	public static MauiApp CreateMauiApp()
	{
		var builder = MauiApp.CreateBuilder();
		builder.UseMauiApp<App>();
		builder.Services.AddSingleton<IDataService, DataService>();
		builder.Services.AddNavigation(services => services.GetRequiredService<IDataService>() switch
			{
				{ Driver: not null } => "DriverHomePage",
				{ Admin: not null } => "AdminHomePage",
				_ => "LoginPage"
			})
			.RegisterForNavigation<LoginPage, LoginViewModel>()
			.RegisterForNavigation<DriverHomePage, DriverHomeViewModel>()
			.RegisterForNavigation<AdminHomePage, BaseViewModel>()
			.RegisterForNavigation<ScannerPage, BaseViewModel>()
			.RegisterForNavigation<CheckListPage, ChecklistViewModel>()
			.RegisterForNavigation<VehicleFuelLogPage, VehicleFuelViewModel>()
			.RegisterForNavigation<AddFuelPage, AddVehicleFuelViewModel>();
		return builder.Build();
	}
}
