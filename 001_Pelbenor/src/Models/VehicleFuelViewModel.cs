/*
 * Shows the fuel logs of the vehicle that the data service holds as selected. The constructor
 * copies that vehicle once. OnAppearing raises IsBusy. LoadItemsCommand refills Items from the API
 * in reversed order and clears IsBusy when it ends. AddItemCommand opens the add-fuel page. Items
 * is cleared before the API call is awaited, so a failed call leaves the list empty.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using Prism.Navigation;
using Prism.Commands;
using Pelbenor.PelbeNorApi.Models;

namespace Pelbenor.Models
{
    public class VehicleFuelViewModel : BaseViewModel
    {


        #region Properties

        /// <summary>
        /// Backing field for Vehicle; assigning it directly skips the SetProperty call in the
        /// property setter.
        /// </summary>
        public Vehicle vehicle;
        public Vehicle Vehicle
        {
            get { return vehicle; }
            set { SetProperty(ref vehicle, value); }
        }

        /// <summary>
        /// Created here so that Clear and Add in ExecuteLoadItemsCommand have a collection to work
        /// on unless Items is later set to null.
        /// </summary>
        public ObservableCollection<FuelLog> items = new ObservableCollection<FuelLog>();
        public ObservableCollection<FuelLog> Items
        {
            get { return items; }
            set { SetProperty(ref items, value); }
        }

        #endregion

        #region Constructors

        public VehicleFuelViewModel(INavigationService navigationService, IDataService dataService) : base(navigationService, dataService)
        {
            // Read only at construction, so a later change to SelectedVehicle does not reach this
            // view model.
            Vehicle = DataService.SelectedVehicle;
         }

        #endregion

        public override void OnAppearing()
        {
            // IsBusy is set before the base call runs; in this class only ExecuteLoadItemsCommand
            // sets it back to false.
            IsBusy = true;
            base.OnAppearing();
        }

        #region Commands

        private DelegateCommand loadItemsCommand;

        public DelegateCommand LoadItemsCommand
        {
            // Created on first read and then reused, so every binding gets the same command
            // instance.
            get { return loadItemsCommand ?? (loadItemsCommand = new DelegateCommand(ExecuteLoadItemsCommand)); }
        }

        /// <summary>
        /// Async void, so an error from the API call is shown here, and IsBusy is cleared after it.
        /// </summary>
        protected virtual async void ExecuteLoadItemsCommand()
        {
            
            try
            {
                // With no vehicle, nothing is fetched and Items keeps whatever it held before.
                if (Vehicle != null)
                {
                    // Runs before the await, so the old entries are gone while the call is pending
                    // and stay gone if it throws.
                    Items.Clear();
                    var apiResult = await Api.GetVehicleFuel(Vehicle);
                    // List.Reverse works in place, so a reply [A, B, C] is added as C, B, A.
                    apiResult.Reverse();
                    apiResult.ForEach(Items.Add);
                 }
            }
            catch (Exception err)
            {
                // Network and server errors show their message.
                await GetCurrentScreen().DisplayAlert("Error", err.Message, "Ok");
            }
            // Reached after a success, after a caught error and when Vehicle is null.
            IsBusy = false;

        }

        private DelegateCommand addItemCommand;

        public DelegateCommand AddItemCommand
        {
            get { return addItemCommand ?? (addItemCommand = new DelegateCommand(ExecuteAddItemCommand)); }
        }

        private async void ExecuteAddItemCommand()
        {
            // Navigates by page name relative to the current page.
            await NavigationService.NavigateAsync("AddFuelPage");
        }

        #endregion

    }
}
