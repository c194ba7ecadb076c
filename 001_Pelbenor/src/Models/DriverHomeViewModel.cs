/*
 * Backs the driver's home screen. It shows the driver's and the assigned vehicle's licence expiry
 * with a warning colour and fetches the assigned vehicle each time the page appears. It also opens
 * the checklist, fuel log and scanner pages. Before opening the checklist or the fuel log it
 * stores the vehicle in the shared DataService, where those pages read it. A licence disc scanned
 * on the scanner page is looked up by registration and linked to the driver, and the returned
 * vehicle replaces the current one.
 */
using Pelbenor.Models;
using Pelbenor.PelbeNorApi.Models;
using Microsoft.Maui.Graphics;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Text;
using Microsoft.Maui.Controls;

namespace Pelbenor.Models
{
    public class DriverHomeViewModel : BaseViewModel
    {

        private Driver driver;
        public Vehicle vehicle;
        private bool isDriving;
        private Microsoft.Maui.Graphics.Color vehicleExpiryColor;
        private string vehicleExpiryDate;
        private DelegateCommand openCheckListCommand;
        private DelegateCommand openFuelLogCommand;
        private DelegateCommand openScannerCommand;

        public DriverHomeViewModel(INavigationService navigationService, IDataService dataService) : base(navigationService, dataService)
        {
            this.Driver = this.DataService.Driver;
            this.IsDriving = false;
        }

        /// <summary>
        /// The setter also raises change notices for the two derived driver expiry properties,
        /// because they read Driver directly.
        /// </summary>
        public Driver Driver
        {
            get { return driver; }
            set { SetProperty(ref driver, value);
                RaisePropertyChanged("DriverExpiryDate");
                RaisePropertyChanged("DriverExpiryColor");
            }
        }

        /// <summary>
        /// Besides storing the vehicle, the setter derives IsDriving, the expiry date text and its
        /// colour. A null vehicle only clears IsDriving and keeps the old date and colour.
        /// </summary>
        public Vehicle Vehicle
        {
            get { return vehicle; }
            set { SetProperty(ref vehicle, value);
                if (vehicle != null)
                {
                    this.IsDriving = true;
                    this.VehicleExpiryDate = vehicle.ExpiryDate.ToString("yyyy-MM-dd");

                    // Red once expired, yellow within the last 30 days before expiry. Example:
                    // expiry on the 31st turns yellow from the 1st. Further out, black, as for the
                    // driver's licence.
                    if (DateTime.Now > vehicle.ExpiryDate)
                    {
                        this.VehicleExpiryColor = Colors.OrangeRed;
                    }
                    else if (DateTime.Now > vehicle.ExpiryDate.AddDays(-30))
                    {
                        this.VehicleExpiryColor = Colors.LightYellow;
                    }
                    else
                    {
                        this.VehicleExpiryColor = Colors.Black;
                    }
                }
                else
                {
                    this.IsDriving = false;
                }
            }
        }

        public bool IsDriving
        {
            get { return isDriving; }
            set { SetProperty(ref isDriving, value); }
        }

        public Color VehicleExpiryColor
        {
            get { return vehicleExpiryColor; }
            set { SetProperty(ref vehicleExpiryColor, value); }
        }

        public string VehicleExpiryDate
        {
            get { return vehicleExpiryDate; }
            set { SetProperty(ref vehicleExpiryDate, value); }
        }

        public string DriverExpiryDate
        {
            // Computed from Driver on each read; there is no backing field.
            get { return Driver.ExpiryDate.ToString("yyyy-MM-dd"); }
        }

        public Color DriverExpiryColor
        {
            get { 
                

                // Example: an expiry 10 days ahead gives LightYellow, and one 40 days ahead gives
                // Black.
                if (DateTime.Now > Driver.ExpiryDate)
                {
                    return Colors.OrangeRed;
                }
                if (DateTime.Now > Driver.ExpiryDate.AddDays(-30))
                {
                    return Colors.LightYellow;
                }
                return Colors.Black;
            }
        }

        public override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // Runs on every appearance, so returning to the page fetches the assignment again.
                Vehicle = await Api.GetDriverVehicle(this.Driver);
            }
            catch (Exception err)
            {
                // Network and server errors show their message.
                await GetCurrentScreen().DisplayAlert("Error", err.Message, "Ok");
            }
        }

        public DelegateCommand OpenCheckListCommand => openCheckListCommand ?? (openCheckListCommand = new DelegateCommand(ExecuteOpenCheckListCommand));

        private async void ExecuteOpenCheckListCommand()
        {
            // ChecklistViewModel reads SelectedVehicle in its constructor, so it must be set
            // before navigating.
            this.DataService.SelectedVehicle = this.Vehicle;
            await NavigationService.NavigateAsync("CheckListPage");
        }

        public DelegateCommand OpenFuelLogCommand => openFuelLogCommand ?? (openFuelLogCommand = new DelegateCommand(ExecuteOpenFuelLogCommand));

        private async void ExecuteOpenFuelLogCommand()
        {
            this.DataService.SelectedVehicle = this.Vehicle;
            await NavigationService.NavigateAsync("VehicleFuelLogPage");
        }

        public DelegateCommand OpenScannerCommand => openScannerCommand ?? (openScannerCommand = new DelegateCommand(ExecuteOpenScannerCommand));

        private async void ExecuteOpenScannerCommand()
        {
            // Subscribes once, also when an earlier open was left without a scan; the handler
            // unsubscribes itself after the first scan, so only one scan result is handled per open.
            this.DataService.BarcodeScanned -= DataService_BarcodeScanned;
            this.DataService.BarcodeScanned += DataService_BarcodeScanned;
            await NavigationService.NavigateAsync("ScannerPage");
           
        }

        private void DataService_BarcodeScanned(string type, byte[] data)
        {
            // Dispatcher.Dispatch queues the work on the page's UI thread, where the alerts and
            // property changes run.
            GetCurrentScreen().Dispatcher.Dispatch(async () =>
            {
                this.DataService.BarcodeScanned -= DataService_BarcodeScanned;
                try
                {
                    if (data != null && data.Length > 0)
                    {
                        // Only Pdf417 data containing a percent sign is treated as a licence disc.
                        // Anything else, including empty data, is ignored without a message.
                        if(type == "Pdf417")
                        {
                            var str = Encoding.UTF8.GetString(data);
                            if (str.Contains("%"))
                            {
                                // LicenceDisc splits the text on '%' and throws if there are too
                                // few fields or the date does not parse.
                                var disc = new LicenceDisc(str);
                                var vehicle = await Api.FindVehicle(new Vehicle
                                {
                                    Registration = disc.Registration
                                });
                                if (vehicle == null)
                                {
                                    await GetCurrentScreen().DisplayAlert("Error", "Vehicle Not Found, Alert Controller", "Ok");
                                }
                                else
                                {
                                    // The link starts now and marks the driver as a main driver,
                                    // not an assistant. The vehicle returned by the API goes
                                    // through the Vehicle setter, which updates IsDriving and the
                                    // expiry display.
                                    var result = await Api.LinkVehicle(new AssignedDriver
                                    {
                                        CompanyID = this.Driver.CompanyID,
                                        FromDate = DateTime.Now,
                                        DriversID = this.Driver.ID,
                                        IsAssistant = false,
                                        VehiclesID = vehicle.ID
                                    });
                                    this.Vehicle = result;
                                }
                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    // An unreadable disc and network or server errors show their message.
                    await GetCurrentScreen().DisplayAlert("Error", err.Message, "Ok");
                }
            });
        }
    }
}
