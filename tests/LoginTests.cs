/*
 * Starts the app and checks where sign-in leads. A driver lands on the driver home and an admin on
 * the admin home, and wrong details keep the user on the login page. The tests also check what is
 * kept in Preferences across a log out and a restart without a fresh start.
 */
using Pelbenor.Models;
using Pelbenor.Platform;
using Pelbenor.Utilities;
using Pelbenor.Views.Admin;
using Pelbenor.Views.Driver;

namespace Pelbenor.Tests;

public class LoginTests
{
    [Fact]
    public void AppStartsOnLoginPageBoundToItsViewModel()
    {
        var page = TestApp.Start().CurrentPage();

        // Typing into the entry must reach the view model, which shows the page is bound to it.
        var viewModel = Assert.IsType<LoginViewModel>(Assert.IsType<LoginPage>(page).BindingContext);
        page.FindByName<Entry>("EntryCompanyCode").Text = "demo";
        Assert.Equal("demo", viewModel.CompanyCode);
    }

    [Fact]
    public void DriverLandsOnDriverHomeWithTheSessionStored()
    {
        var page = TestApp.Start().SignIn("thabo@demo.example", "driver1");

        Assert.IsType<DriverHomePage>(page);
        // Sign-in stores the user type and the company code, which a later start reads back.
        Assert.Equal("DRIVER", Preferences.Get(MobiConstants.USER_TYPE, ""));
        Assert.Equal("demo", Preferences.Get(MobiConstants.COMPANY_CODE, ""));
    }

    [Fact]
    public void AdminLandsOnAdminHome()
    {
        var page = TestApp.Start().SignIn("admin", "admin1");

        Assert.IsType<AdminHomePage>(page);
        Assert.Contains(page.GetVisualTreeDescendants().OfType<Label>(), l => l.Text == "Anna");
    }

    [Theory]
    [InlineData("demo", "driver1x", "Incorrect Login Details")]
    [InlineData("nocompany", "driver1", "Communication Error Occured NotFound")]
    [InlineData(" ", "driver1", null)]
    public void WrongDetailsUnknownCompanyOrBlankCodeStayOnLogin(string companyCode, string password, string alert)
    {
        var window = TestApp.Start();
        var login = window.CurrentPage();
        login.FindByName<Entry>("EntryCompanyCode").Text = companyCode;
        login.FindByName<Entry>("EntryUsername").Text = "thabo@demo.example";
        login.FindByName<Entry>("EntryPassword").Text = password;

        login.Click("Login");

        if (alert != null)
        {
            Assert.Equal(alert, login.WaitForAlert());
        }
        else
        {
            TestApp.Settle();
            Assert.Empty(PhonePlatform.Alerts(login));
        }
        Assert.Same(login, window.CurrentPage());
        // No failed sign-in may store a user type, or a restart would skip the login page.
        Assert.False(Preferences.ContainsKey(MobiConstants.USER_TYPE));
    }

    [Fact]
    public void LogOutKeepsTheCompanyCodeAndTheNextStartOpensLogin()
    {
        var window = TestApp.Start();
        window.SignIn("thabo@demo.example", "driver1").Click("LOG OUT");
        TestApp.WaitFor(() => window.CurrentPage() is LoginPage);

        Assert.Equal("demo", ((LoginViewModel)window.CurrentPage().BindingContext).CompanyCode);
        // A restart that keeps storage still opens login after a log out, while the company code
        // stays filled in.
        Assert.IsType<LoginPage>(TestApp.Start(fresh: false).CurrentPage());
    }

    [Fact]
    public void RestartWithStoredDriverSessionOpensDriverHome()
    {
        TestApp.Start().SignIn("thabo@demo.example", "driver1");

        // Without a fresh start the stored driver session is reused, so the app opens straight on
        // the driver home.
        var page = TestApp.Start(fresh: false).CurrentPage();

        Assert.Equal("Thabo", Assert.IsType<DriverHomeViewModel>(Assert.IsType<DriverHomePage>(page).BindingContext).Driver.FirstName);
    }
}
