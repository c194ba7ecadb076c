/*
 * Logs a user in with email, password and company code. It stores whoever the API returns as admin
 * or driver in preferences and in the DataService, then opens the matching home page. The
 * DataService constructor reads the stored values back on the next start.
 */
using Pelbenor.PelbeNorApi.Models;
using Pelbenor.Utilities;
using Microsoft.Maui.Storage;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Threading.Tasks;

namespace Pelbenor.Models
{
    public class LoginViewModel : BaseViewModel
    {
        private string email;
        private string password;
        private string companyCode;
        private DelegateCommand loginUserCommand;

        public LoginViewModel(INavigationService navigationService, IDataService dataService) : base(navigationService, dataService)
        {
            Email = "";
            Password = "";
            // Prefilled from the company code that DataService loaded from preferences.
            CompanyCode = this.DataService.CompanyCode;
        }

        public string Email
        {
            get { return email; }
            set { SetProperty(ref email, value); }
        }

        public string Password
        {
            get { return password; }
            set { SetProperty(ref password, value); }
        }

        public string CompanyCode
        {
            get { return companyCode; }
            set { SetProperty(ref companyCode, value); }
        }

        public DelegateCommand LoginUserCommand => loginUserCommand ?? (loginUserCommand = new DelegateCommand(async ()=> await ExecuteLoginUserCommand()));

        private async Task ExecuteLoginUserCommand()
        {
            // With a blank company code the command does nothing and shows no message.
            if(!string.IsNullOrWhiteSpace(CompanyCode))
            try
            {
                    this.SetCompanyCode(CompanyCode);
                    var data = await Api.Login(new LoginModel
                {
                    Username = this.Email,
                    Password = this.Password
                });
                // A reply may carry both a user and a driver. Both are stored, and the driver is
                // written last, so USER_TYPE ends up as DRIVER.
                if(data.User != null)
                {
                    this.AsAdmin(data.User);
                }

                if(data.Driver != null)
                {
                    this.AsDriver(data.Driver); 
                }

                    // The target page comes from the DataService, not from the reply, and a driver
                    // takes precedence over an admin.
                    if(this.DataService.Driver != null)
                    {
                        await NavigationService.NavigateAsync("DriverHomePage");
                    }
                    else if (this.DataService.Admin != null)
                    {
                        await NavigationService.NavigateAsync("AdminHomePage");
                    }
                    else
                    {
                        await GetCurrentScreen().DisplayAlert("Error", "Incorrect Login Details", "Ok");
                    }
                }
                catch (Exception err)
                {
                    await GetCurrentScreen().DisplayAlert("Error", err.Message, "Ok");
                }
        }

        /// <summary>
        /// Stores the type and the driver's JSON that DataService reads back, plus the ID, which
        /// Clear removes.
        /// </summary>
        private void AsDriver(Driver driver)
        {
            Preferences.Set(MobiConstants.USER_TYPE, "DRIVER");
            Preferences.Set(MobiConstants.USER_DATA, System.Text.Json.JsonSerializer.Serialize(driver));
            Preferences.Set(MobiConstants.USER_ID, driver.ID);
            this.DataService.Driver = driver;
        }

        /// <summary>
        /// Same as AsDriver, but typed ADMIN, so DataService restores a Person.
        /// </summary>
        private void AsAdmin(Person user)
        {
            Preferences.Set(MobiConstants.USER_TYPE, "ADMIN");
            Preferences.Set(MobiConstants.USER_DATA, System.Text.Json.JsonSerializer.Serialize(user));
            Preferences.Set(MobiConstants.USER_ID, user.ID);
            this.DataService.Admin = user;
        }
    }
}
