/*
 * Backs the page where a driver records a fuel fill-up for the selected vehicle, bought either
 * from a supplier or drawn from an on-site bowser. The constructor seeds a FuelLog from the data
 * service's selected vehicle and driver. LoadItemsCommand then fetches the supplier and bowser
 * lists that feed the two selection popups. Each popup reports its choice through a Closed handler
 * that sets Supplier, Bowser and BowserUsage and keeps IsBowser in step. AddItemCommand sends the
 * FuelLog in one AddFuelLog request, adding a BowserUsage copied from it when a bowser was chosen,
 * and goes back on success.
 */
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls;
using Pelbenor.PelbeNorApi.Models;
using Pelbenor.Popups;
using Prism.Commands;
using Prism.Navigation;
using System;

namespace Pelbenor.Models
{
    public class AddVehicleFuelViewModel : BaseViewModel
    {
        private Vehicle vehicle;
        private bool isBowser;
        private Bowser bowser;
        private Supplier supplier;
        private FuelLog fuelLog;
        private BowserUsage bowserUsage;



        public Vehicle Vehicle
        {
            get { return vehicle; }
            set { SetProperty(ref vehicle, value); }
        }

        /// <summary>
        /// True only while the chosen supplier is the bowser placeholder; SelectSupplier_Closed
        /// sets it on every pick.
        /// </summary>
        public bool IsBowser
        {
            get { return isBowser; }
            set { SetProperty(ref isBowser, value); }
        }

        public Bowser Bowser
        {
            get { return bowser; }
            set { SetProperty(ref bowser, value); }
        }

        public Supplier Supplier
        {
            get { return supplier; }
            set { SetProperty(ref supplier, value); }
        }

        public FuelLog FuelLog
        {
            get { return fuelLog; }
            set { SetProperty(ref fuelLog, value); }
        }

        /// <summary>
        /// Created when a bowser is picked, holding only BowsersID until Save copies litres,
        /// amount, vehicle and closing odometer onto it.
        /// </summary>
        public BowserUsage BowserUsage
        {
            get { return bowserUsage; }
            set { SetProperty(ref bowserUsage, value); }
        }

        /// <summary>
        /// Filled by ExecuteLoadItemsCommand and passed to the popups, so both lists stay null
        /// until loading has finished.
        /// </summary>
        public List<Supplier> Suppliers { get; set; }
        public List<Bowser> Bowsers { get; set; }

        public AddVehicleFuelViewModel(INavigationService navigationService, IDataService dataService): base(navigationService, dataService)
        {
            // Vehicle and Driver are dereferenced here, so both must be set in the data service
            // before this view model is created; the log starts at the vehicle's current odometer
            // with ClosingKM 0 and no bowser usage.
            Vehicle = DataService.SelectedVehicle;
            IsBowser = false;
            FuelLog = new FuelLog { OpeningKM = Vehicle.CurrentODO, TransactionDate = DateTime.Now, DriverID = DataService.Driver.ID, VehicleID = Vehicle.ID, BowserUsageID = null, ClosingKM = 0};

        }

        public override void OnAppearing()
        {
            // IsBusy goes true on every appearance; in this class only ExecuteLoadItemsCommand
            // sets it back to false.
            IsBusy = true;
            base.OnAppearing();
        }

        private DelegateCommand loadItemsCommand;
        public DelegateCommand LoadItemsCommand => loadItemsCommand ?? (loadItemsCommand = new DelegateCommand(ExecuteLoadItemsCommand));

        /// <summary>
        /// Suppliers and bowsers are fetched one after the other, so if the supplier call fails the
        /// bowser list is not fetched either.
        /// </summary>
        protected virtual async void ExecuteLoadItemsCommand()
        {
            try
            {
                Suppliers = await Api.GetSuppliers();
                // A placeholder supplier named "Bowser" is put first so the on-site tank can be chosen
                // from the same popup; SelectSupplier_Closed recognises it only by this exact name.
                Suppliers.Insert(0, new Supplier { SupplierName = "Bowser"});
                Bowsers = await Api.GetBowsers();
            }
            catch (Exception err)
            {
                // Network and server errors show their message; the page stops being busy after it.
                await GetCurrentScreen().DisplayAlert("Error", err.Message, "Ok");
            }
            IsBusy = false;
        }

        private DelegateCommand addItemCommand;
        public DelegateCommand AddItemCommand => addItemCommand ?? (addItemCommand = new DelegateCommand(ExecuteAddItemCommand));

        /// <summary>
        /// Builds the save request. Example: with bowser 7 picked and a log of 40 litres, amount 60
        /// and closing 12500 km, the BowserUsage sent carries BowsersID 7, Litres 40, Amount 60,
        /// the log's VehicleID and ODO_Reading 12500.
        /// </summary>
        private async void ExecuteAddItemCommand()
        {
            var model = new AddFuelLog();
            model.FuelLog = FuelLog;

            // SelectBowser_Closed sets these two together, and picking a real supplier clears them
            // together.
            if (Bowser != null && BowserUsage != null)
            {
                BowserUsage.Litres = FuelLog.Litres;
                BowserUsage.Amount = FuelLog.Amount;
                BowserUsage.VehiclesID = FuelLog.VehicleID;
                BowserUsage.ODO_Reading = FuelLog.ClosingKM;

                model.BowserUsage = BowserUsage;
            }
            else
            {
                // Without a bowser, no BowserUsage is assigned to the model and the view model's
                // own one is cleared.
                BowserUsage = null;
            }

            try
            {
                await Api.AddOrUpdateFuelLog(model);

                // Only a successful save leaves the page.
                await NavigationService.GoBackAsync();
            }
            catch (Exception err)
            {
                // The page stays with its entries, so Save can be tapped again.
                await GetCurrentScreen().DisplayAlert("Error", err.Message, "Ok");
            }
        }


        private DelegateCommand selectSupplierCommand;
        public DelegateCommand SelectSupplierCommand => selectSupplierCommand ?? (selectSupplierCommand = new DelegateCommand(ExecuteSelectSupplierCommand));

        /// <summary>
        /// Shows the popup on the top page of the navigation stack; the choice arrives in
        /// SelectSupplier_Closed, not here.
        /// </summary>
        private void ExecuteSelectSupplierCommand()
        {
            var currentScreen = GetCurrentScreen();

            var chooser = new SelectSupplierPage(Suppliers);
            // Each tap builds a new popup and subscribes the handler to that instance alone.
            chooser.Closed += SelectSupplier_Closed;
            currentScreen.ShowPopup(chooser);
        }

        private DelegateCommand selectBowserCommand;
        public DelegateCommand SelectBowserCommand => selectBowserCommand ?? (selectBowserCommand = new DelegateCommand(ExecuteSelectBowserCommand));

        /// <summary>
        /// Same pattern as supplier selection, but over the bowser list.
        /// </summary>
        private void ExecuteSelectBowserCommand()
        {
            var currentScreen = GetCurrentScreen();

            var chooser = new SelectBowserPage(Bowsers);
            chooser.Closed += SelectBowser_Closed;
            currentScreen.ShowPopup(chooser);
        }

        /// <summary>
        /// Closing without a pick keeps any earlier bowser; a new pick replaces BowserUsage with a
        /// fresh object holding only that bowser's ID.
        /// </summary>
        private void SelectBowser_Closed(object sender, CommunityToolkit.Maui.Core.PopupClosedEventArgs e)
        {
            if (sender is SelectBowserPage pop)
            {
                if (pop.Selected != null)
                {
                    Bowser = pop.Selected;
                    BowserUsage = new BowserUsage { BowsersID = Bowser.ID };
                }
            }
        }

        private void SelectSupplier_Closed(object sender, CommunityToolkit.Maui.Core.PopupClosedEventArgs e)
        {
            if (sender is SelectSupplierPage pop) 
            {
                if (pop.Selected != null)
                {
                    Supplier = pop.Selected;
                    IsBowser = Supplier.SupplierName == "Bowser";
                    // The placeholder's ID is 0. In bowser mode any existing BowserUsage is left as
                    // it was; a real supplier drops both the bowser and its usage.
                    FuelLog.SupplierID = Supplier.ID;
                    // Reads the backing field, which the IsBowser setter has already updated on
                    // the line above.
                    if (isBowser == false)
                    {
                        Bowser = null;
                        BowserUsage = null;
                    }
                }
            }
        }
    }
}
