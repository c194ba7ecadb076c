using Pelbenor.Models;

namespace Pelbenor.Views.Driver;

/// <summary>
/// The device's scanner reports through IDataService.OnBarcodeScanned; after a scan the page goes back to the
/// page that opened it, which handles the scan itself.
/// </summary>
public partial class ScannerPage : ContentPage
{
	public ScannerPage()
	{
		InitializeComponent();
	}

	private BaseViewModel ViewModel => (BaseViewModel)BindingContext;

	protected override void OnAppearing()
	{
		base.OnAppearing();
		ViewModel.DataService.BarcodeScanned += DataService_BarcodeScanned;
	}

	protected override void OnDisappearing()
	{
		ViewModel.DataService.BarcodeScanned -= DataService_BarcodeScanned;
		base.OnDisappearing();
	}

	private void DataService_BarcodeScanned(string type, byte[] data)
	{
		Dispatcher.Dispatch(() => ViewModel.BackCommand.Execute(null));
	}
}
