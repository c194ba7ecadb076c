/*
 * Common base for the app's Prism view models: it holds the navigation service, the shared data
 * service and an API client, and supplies commands for back, log-out, driver home and password
 * visibility. The API client exists only once a company code is known: the constructor creates it
 * if the data service already has one, and SetCompanyCode creates it later. Most lifecycle and
 * navigation hooks are empty virtual methods for subclasses to override. GetCurrentScreen returns
 * the top page of the main page's navigation stack, and derived view models use it to host alerts
 * and popups.
 */
using Microsoft.Maui.Controls;
using Pelbenor.PelbeNorApi.V1Api;
using Pelbenor.Utilities;
using Pelbenor.Views.Driver;
using Prism.AppModel;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Navigation;

namespace Pelbenor.Models
{
    public class BaseViewModel : BindableBase, IDestructible, IPageLifecycleAware, INavigationAware, IInitialize, INavigationPageOptions
    {
        // This serves as the base for all the ViewModels in the app
        // It provides some common functionality like navigation

        private bool canShowPassword;
        public INavigationService NavigationService { get; }

        public IDataService DataService { get; }

        /// <summary>
        /// Stays null when the data service has no company code at construction and SetCompanyCode
        /// has not been called.
        /// </summary>
        public IV1ApiClient Api { get; set; }

        public BaseViewModel(INavigationService navigationService, IDataService dataService)
        {
            NavigationService = navigationService;
            DataService = dataService;

            // A whitespace-only code counts as absent.
            if (!string.IsNullOrWhiteSpace(dataService.CompanyCode)) 
            { 
                Api = new V1ApiClient(ServerUrl());
            }

        }

        /// <summary>
        /// Stores the code both in the shared data service and in Preferences, then rebuilds the
        /// client so later calls go to that company's server.
        /// </summary>
        public void SetCompanyCode(string code)
        {
            DataService.CompanyCode = code;
            Preferences.Set(MobiConstants.COMPANY_CODE, code);
            Api = new V1ApiClient(ServerUrl());
        }

        private string ServerUrl()
        {
            // The stored SERVER_URL preference, or the default, is a format string whose {0} takes
            // the company code; for example, code "abc" with the default makes abc the first label
            // of the host name.
            return string.Format(Preferences.Get(MobiConstants.SERVER_URL, "https://{0}.fleetserver.example/"), DataService.CompanyCode);
        }

        public bool CanShowPassword { get => canShowPassword; set => SetProperty(ref canShowPassword, value); }


        bool isBusy;
        public bool IsBusy
        {
            get => isBusy;
            set => SetProperty(ref isBusy, value);
        }

        private DelegateCommand togglePasswordVisiblityCommand;
        public DelegateCommand TogglePasswordVisiblityCommand => togglePasswordVisiblityCommand ?? (togglePasswordVisiblityCommand = new DelegateCommand(ExecuteTogglePasswordVisiblityCommand));

        private DelegateCommand logOutCommand;
        public DelegateCommand LogOutCommand => logOutCommand ?? (logOutCommand = new DelegateCommand(ExecuteLogOutCommand));

        /// <summary>
        /// Session data is cleared first, so it is gone even when already on the login page; only
        /// the navigation is skipped there.
        /// </summary>
        private async void ExecuteLogOutCommand()
        {
            DataService.Clear();
            var currentScreen = GetCurrentScreen();
            // Avoids pushing a second login page when one is already on top.
            if(currentScreen is LoginPage)
            {
                return;
            }
            await NavigationService.NavigateAsync("LoginPage");
        }


        private DelegateCommand backCommand;

        public DelegateCommand BackCommand =>
            backCommand ?? (backCommand = new DelegateCommand(ExecuteBackCommand));

        /// <summary>
        /// Prism reads this from INavigationPageOptions; the data service's ClearDetailPageStack
        /// flag decides whether the stack is cleared.
        /// </summary>
        public bool ClearNavigationStackOnNavigation
        {
            get
            {
                return DataService.ClearDetailPageStack;
            }
        }

        void ExecuteTogglePasswordVisiblityCommand()
        {
            CanShowPassword = !CanShowPassword;
        }

        public async void ExecuteBackCommand()
        {   
            await NavigationService.GoBackAsync();
        }

        #region IDestructible

        public void Destroy()
        {
            // Called when the ViewModel is navigated from. 
            // Use this to perform overall cleanup tasks
        }
        #endregion

        #region IPageLifecycleAware

        public virtual void OnResume()
        {
            // Called during the PageLifecycle.OnResume event
        }

        public virtual void OnSleep()
        {
            // Called during the PageLifecycle.OnSleep event
        }

        public virtual void OnAppearing()
        {
            // Called during the PageLifecycle.OnAppearing event
        }

        public virtual void OnDisappearing()
        {
            // Called during the PageLifecycle.OnDisappearing event
        }
        #endregion

        #region INavigationAware

        public virtual void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Called when the Page this ViewModel is attached to is navigated from. 
        }

        public virtual void OnNavigatedTo(INavigationParameters parameters)
        {            
            // Called when the Page this ViewModel is attached to is navigated to. 
        }


        #endregion

        #region IInitialize

        public virtual void Initialize(INavigationParameters parameters)
        {
            // Called after the constructor, but before either INavigationAware or IPageLifecycleAware
        }
        #endregion

        /// <summary>
        /// Returns null when the stack is empty; it reads Application.Current.MainPage, so it only
        /// works once the app has a main page.
        /// </summary>
        public Page GetCurrentScreen()
        {
            return Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault();
        }

        private DelegateCommand navigateToDriverHomeCommand;
        public DelegateCommand NavigateToDriverHomeCommand => navigateToDriverHomeCommand ?? (navigateToDriverHomeCommand = new DelegateCommand(async () => await ExecuteNavigateToDriverHomeCommand()));

        private async Task ExecuteNavigateToDriverHomeCommand()
        {            
            var currentScreen = GetCurrentScreen();
            // Avoids pushing a second driver home page when one is already on top.
            if (currentScreen is DriverHomePage)
            {
                return;
            }
            await NavigationService.NavigateAsync("DriverHomePage");
        }
    }
}
