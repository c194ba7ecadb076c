extern alias server;

using server::FleetServer;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Pelbenor.Models;
using Pelbenor.Platform;
using Pelbenor.Utilities;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pelbenor.Tests;

/// <summary>
/// Starts the app as the phone does, on the platform stand-in, against a fleet web service stand-in on loopback,
/// and acts on its pages as a user would.
/// </summary>
public static class TestApp
{
    private static readonly Lazy<WebApplication> Server = new(() =>
    {
        var server = FleetService.Create("http://127.0.0.1:0");
        server.StartAsync().Wait();
        return server;
    });

    private static Dictionary<string, Company> Companies => Server.Value.Services.GetRequiredService<Dictionary<string, Company>>();

    public static Company Demo => Companies["demo"];

    private static Company down;

    /// <summary>
    /// While down, the fleet web service answers the demo company's calls with NotFound, as an unknown company's.
    /// </summary>
    public static void ServerDown() => Companies.Remove("demo", out down);

    public static void ServerUp() => Companies["demo"] = down;

    /// <summary>
    /// A fresh start has the server's seed data anew and empty storage; a restart keeps both.
    /// </summary>
    public static Window Start(bool fresh = true)
    {
        // The app's commands are async void; without this xunit would wait on those that await an alert.
        SynchronizationContext.SetSynchronizationContext(null);
        PhonePlatform.Install();
        if (fresh)
        {
            Companies["demo"] = FleetService.Seed()["demo"];
            Preferences.Clear();
            Preferences.Set(MobiConstants.SERVER_URL, Server.Value.Urls.First() + "/{0}/");
        }
        return PhonePlatform.Start();
    }

    public static Page CurrentPage(this Window window) => ((NavigationPage)window.Page).CurrentPage;

    public static Page SignIn(this Window window, string username, string password, string companyCode = "demo")
    {
        var login = window.CurrentPage();
        login.FindByName<Entry>("EntryCompanyCode").Text = companyCode;
        login.FindByName<Entry>("EntryUsername").Text = username;
        login.FindByName<Entry>("EntryPassword").Text = password;
        login.Click("Login");
        WaitFor(() => window.CurrentPage() != login);
        return window.CurrentPage();
    }

    /// <summary>
    /// A driver with a vehicle signs in and opens a page from the driver home; the page's items are loaded.
    /// </summary>
    public static (Window, Page) OpenFromDriverHome(string button)
    {
        var window = Start();
        var home = window.SignIn("thabo@demo.example", "driver1");
        home.WaitForVehicle();
        home.Click(button);
        WaitFor(() => window.CurrentPage() != home);
        var page = window.CurrentPage();
        WaitFor(() => !((BaseViewModel)page.BindingContext).IsBusy);
        return (window, page);
    }

    /// <summary>
    /// The Vehicle setter raises the vehicle, then IsDriving, then its expiry date: waits for the last.
    /// </summary>
    public static void WaitForVehicle(this Page home) => WaitFor(() => ((DriverHomeViewModel)home.BindingContext).VehicleExpiryDate != null);

    public static void Click(this Element root, string text) =>
        ((IButtonController)root.GetVisualTreeDescendants().OfType<Button>().Single(b => b.Text == text)).SendClicked();

    public static void WaitFor(Func<bool> condition)
    {
        var deadline = DateTime.UtcNow.AddSeconds(10);
        while (!condition())
        {
            Assert.True(DateTime.UtcNow < deadline, "timed out");
            Thread.Sleep(20);
        }
    }

    /// <summary>
    /// The message of the one alert that the page raised, once raised; without a platform it is never shown.
    /// </summary>
    public static string WaitForAlert(this Page page)
    {
        WaitFor(() => PhonePlatform.Alerts(page).Any());
        return PhonePlatform.Alerts(page).Single().Message;
    }

    /// <summary>
    /// The page showed the error of a server that is down, and the user taps Ok: the page is not busy after it.
    /// </summary>
    public static void TapOkOnServerError(this Page page)
    {
        Assert.Equal("Communication Error Occured NotFound", page.WaitForAlert());
        PhonePlatform.Alerts(page).Single().SetResult(true);
        WaitFor(() => !((BaseViewModel)page.BindingContext).IsBusy);
    }

    /// <summary>
    /// For work that leaves no state to wait on, such as a server answer of no vehicle, or an alert raised on
    /// whichever page is on top when a late answer comes.
    /// </summary>
    public static void Settle() => Thread.Sleep(700);
}
