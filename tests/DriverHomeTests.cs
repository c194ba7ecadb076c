/*
 * Checks the driver home page after sign-in: what it shows with and without a vehicle, which
 * buttons it enables, and how a scanned code built by Disc links a vehicle through ScannerPage. A
 * scan is imitated by raising DataService.OnBarcodeScanned while ScannerPage shows. Results are
 * read from the page, its view model, or the server through Api.GetDriverVehicle and TestApp.Demo.
 * Alerts are counted with PhonePlatform.Alerts, because pages only queue them.
 */
using System.Text;
using Pelbenor.Models;
using Pelbenor.PelbeNorApi.Models;
using Pelbenor.Platform;
using Pelbenor.Views.Driver;
using Pelbenor.Views.Vehicles;

namespace Pelbenor.Tests;

public class DriverHomeTests
{
    /// <summary>
    /// Split on %, the code yields 16 items, counting the empty ones at both ends, with the
    /// registration at index 6 and the expiry at index 14.
    /// </summary>
    private static string Disc(string registration, string expiry = "2027-02-28") =>
        $"%MVL1CC44%0159%4025T0GW%1%4025055RSCH%{registration}%VRN123%Bakkie%FORD%RANGER%Silver%ADMFB3CD701054321%ENG1234%{expiry}%";

    /// <summary>
    /// DRIVE VEHICLE opens the scanner, and the device's scanner reads the code; answers the scanner page.
    /// </summary>
    private static Page Scan(Window window, Page home, string code)
    {
        home.Click("DRIVE VEHICLE");
        TestApp.WaitFor(() => window.CurrentPage() is ScannerPage);
        var scanner = window.CurrentPage();
        ((BaseViewModel)home.BindingContext).DataService.OnBarcodeScanned("Pdf417", Encoding.UTF8.GetBytes(code));
        return scanner;
    }

    private static Button Button(Page page, string text) => page.GetVisualTreeDescendants().OfType<Button>().Single(b => b.Text == text);

    private static bool Shows(Page page, string text) => page.GetVisualTreeDescendants().OfType<Label>().Any(l => l.Text == text && l.IsVisible);

    [Fact]
    public void DriverWithAVehicleSeesItAndMayUseChecklistAndFuelLog()
    {
        var page = TestApp.Start().SignIn("thabo@demo.example", "driver1");
        // Waiting on one shown value lets the page's loads finish before the rest are checked.
        TestApp.WaitFor(() => Shows(page, "2027-06-30"));

        Assert.True(Shows(page, "Mokoena") && Shows(page, "8001015009087") && Shows(page, "2028-03-31"));
        Assert.True(Shows(page, "CA 123-456") && Shows(page, "AHTBB3CD502012345"));
        Assert.True(page.FindByName<Border>("Vehicle").IsVisible);
        Assert.True(Button(page, "CHECK LIST").IsEnabled && Button(page, "FUEL LOG").IsEnabled);
    }

    [Fact]
    public void DriverWithoutAVehicleMayNotUseChecklistOrFuelLog()
    {
        var page = TestApp.Start().SignIn("lerato@demo.example", "driver2");
        TestApp.Settle();

        Assert.False(page.FindByName<Border>("Vehicle").IsVisible);
        Assert.False(Button(page, "CHECK LIST").IsEnabled || Button(page, "FUEL LOG").IsEnabled);
    }

    [Fact]
    public async Task ScanningAKnownDiscLinksAndShowsTheVehicle()
    {
        var window = TestApp.Start();
        var home = window.SignIn("lerato@demo.example", "driver2");
        var viewModel = (DriverHomeViewModel)home.BindingContext;
        TestApp.Settle();

        Scan(window, home, Disc("CA 765-432"));

        TestApp.WaitFor(() => window.CurrentPage() == home && Shows(home, "2027-02-28"));
        Assert.True(Shows(home, "CA 765-432") && Button(home, "CHECK LIST").IsEnabled);
        // Asking the server again shows the link was stored there, not only shown on the page.
        Assert.Equal("CA 765-432", (await viewModel.Api.GetDriverVehicle(viewModel.Driver)).Registration);
    }

    [Fact]
    public async Task ScanningAnUnknownRegistrationLeavesTheVehicle()
    {
        var window = TestApp.Start();
        var home = window.SignIn("thabo@demo.example", "driver1");
        var viewModel = (DriverHomeViewModel)home.BindingContext;
        home.WaitForVehicle();

        Scan(window, home, Disc("ZZ 000-000"));
        TestApp.WaitFor(() => window.CurrentPage() == home);
        TestApp.Settle();

        // FindVehicle returns null for an unknown registration, and the driver's vehicle on the
        // server stays as it was.
        Assert.Equal("CA 123-456", viewModel.Vehicle.Registration);
        Assert.Equal("CA 123-456", (await viewModel.Api.GetDriverVehicle(viewModel.Driver)).Registration);
    }

    [Fact]
    public async Task BackingOutOfTheScannerThenScanningLinksTheVehicleOnce()
    {
        var window = TestApp.Start();
        var home = window.SignIn("lerato@demo.example", "driver2");
        TestApp.Settle();
        home.Click("DRIVE VEHICLE");
        TestApp.WaitFor(() => window.CurrentPage() is ScannerPage);
        await window.Page.Navigation.PopAsync();

        Scan(window, home, Disc("CA 765-432"));

        TestApp.WaitFor(() => window.CurrentPage() == home && Shows(home, "2027-02-28"));
        TestApp.Settle();
        // Each LinkVehicle call adds one AssignedDriver, so a single record means the scan was
        // acted on once, even though the scanner was opened twice.
        Assert.Single(TestApp.Demo.AssignedDrivers);
    }

    [Theory]
    [InlineData("2027-02-28", 8, false)]
    [InlineData("28/02/2027", 16, false)]
    [InlineData("2027-02-28", 16, true)]
    public void UnreadableDiscOrServerErrorIsShownAndLeavesTheVehicle(string expiry, int fields, bool serverDown)
    {
        var window = TestApp.Start();
        var home = window.SignIn("thabo@demo.example", "driver1");
        home.WaitForVehicle();
        if (serverDown)
            TestApp.ServerDown();

        // With 8 items the code ends after VRN123 and loses the expiry. With 16 it is whole but
        // carries 28/02/2027. With the server down, a readable code fails at the server instead.
        var scanner = Scan(window, home, string.Join('%', Disc("CA 765-432", expiry).Split('%').Take(fields)));

        // A server that is down also fails the home page's own load when it shows again.
        TestApp.WaitFor(() => PhonePlatform.Alerts(scanner).Concat(PhonePlatform.Alerts(home)).Count() == (serverDown ? 2 : 1));
        Assert.Equal("CA 123-456", ((DriverHomeViewModel)home.BindingContext).Vehicle.Registration);
    }

    [Fact]
    public void ServerErrorWhileTheHomePageAppearsIsShown()
    {
        TestApp.Start().SignIn("thabo@demo.example", "driver1").WaitForVehicle();
        TestApp.ServerDown();

        // The second start, with fresh: false, is expected to open on the stored driver's home
        // page, since MauiProgram picks the start page from IDataService.
        var home = TestApp.Start(fresh: false).CurrentPage();

        Assert.Equal("Communication Error Occured NotFound", home.WaitForAlert());
        Assert.False(((DriverHomeViewModel)home.BindingContext).IsDriving);
    }

    [Fact]
    public void HomeCommandReturnsToDriverHomeAndDoesNothingThere()
    {
        var window = TestApp.Start();
        var home = window.SignIn("thabo@demo.example", "driver1");
        ((BaseViewModel)home.BindingContext).NavigateToDriverHomeCommand.Execute(null);
        // Two pages are on the stack right after the command, so it pushed no second home page.
        Assert.Equal(2, window.Page.Navigation.NavigationStack.Count);

        home.WaitForVehicle();
        home.Click("FUEL LOG");
        TestApp.WaitFor(() => window.CurrentPage() is VehicleFuelLogPage);
        ((BaseViewModel)window.CurrentPage().BindingContext).NavigateToDriverHomeCommand.Execute(null);

        TestApp.WaitFor(() => window.CurrentPage() is DriverHomePage);
    }

    [Theory]
    [InlineData(-1, "OrangeRed")]
    [InlineData(10, "LightYellow")]
    [InlineData(60, "Black")]
    public void DriverExpiryColorByDaysLeft(int days, string color)
    {
        // The view model is built directly, with null as its first argument and a DataService
        // whose driver expires the given number of days from now.
        var viewModel = new DriverHomeViewModel(null, new DataService { Driver = new Driver { ExpiryDate = DateTime.Now.AddDays(days) } });

        // The colour is read by name from the static fields of Colors: 1 day past gives OrangeRed,
        // 10 days gives LightYellow and 60 days gives Black.
        Assert.Equal(typeof(Colors).GetField(color).GetValue(null), viewModel.DriverExpiryColor);
    }
}
