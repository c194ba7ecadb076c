/*
 * Drives the driver's fuel pages through their controls against the fleet service: a driver signs
 * in, opens the fuel log from the driver home, taps Fill Up, chooses a supplier and maybe a bowser
 * in popups, types readings and saves. The helpers must run in that order, since each acts on the
 * page or popup the one before left on top. Results are checked in the fuel log's view model or in
 * the demo company's records on the server.
 */
using Pelbenor.Models;
using Pelbenor.PelbeNorApi.Models;
using Pelbenor.Popups;
using Pelbenor.Views.Vehicles;

namespace Pelbenor.Tests;

public class FuelTests
{
    /// <summary>
    /// Fails the test if the opened page is not the fuel log; the view model cast also throws if
    /// the page is bound to another type.
    /// </summary>
    private static (Window, Page, VehicleFuelViewModel) OpenFuelLog()
    {
        var (window, page) = TestApp.OpenFromDriverHome("FUEL LOG");
        return (window, Assert.IsType<VehicleFuelLogPage>(page), (VehicleFuelViewModel)page.BindingContext);
    }

    /// <summary>
    /// Activates the toolbar item as a tap would, then waits until the fill-up page is on top and
    /// its view model is no longer busy, so its loading has finished before any choice is made.
    /// </summary>
    private static (Page, AddVehicleFuelViewModel) FillUp(Window window, Page fuelLog)
    {
        ((IMenuItemController)fuelLog.ToolbarItems.Single(t => t.Text == "Fill Up")).Activate();
        TestApp.WaitFor(() => window.CurrentPage() is AddFuelPage);
        var page = window.CurrentPage();
        var viewModel = (AddVehicleFuelViewModel)page.BindingContext;
        TestApp.WaitFor(() => !viewModel.IsBusy);
        return (page, viewModel);
    }

    /// <summary>
    /// Runs the command of the Border's first gesture recognizer, then returns the popup as the
    /// page's only logical child of type T; Single throws if a popup from an earlier choice is
    /// still open, which Pick prevents by tapping Done.
    /// </summary>
    private static T Choose<T>(Page page, string choice) where T : Element
    {
        ((TapGestureRecognizer)page.FindByName<Border>(choice).GestureRecognizers[0]).Command.Execute(null);
        return page.LogicalChildren.OfType<T>().Single();
    }

    /// <summary>
    /// Reads the Label inside the choice Border, which shows "Select" until something is chosen.
    /// </summary>
    private static string ChoiceText(Page page, string choice) => ((Label)page.FindByName<Border>(choice).Content).Text;

    /// <summary>
    /// Both the supplier and the bowser popup name their list lstSupplier, so one helper serves
    /// both.
    /// </summary>
    private static void Pick(Element popup, object item)
    {
        popup.FindByName<CollectionView>("lstSupplier").SelectedItem = item;
        popup.Click("Done");
    }

    /// <summary>
    /// Sets the entries as typed text, so the page's own parsing turns "40.5" into 40.5m.
    /// </summary>
    private static void EnterReadings(Page page, string closingKM, string litres, string amount)
    {
        page.FindByName<Entry>("EntryClosingKM").Text = closingKM;
        page.FindByName<Entry>("EntryLitres").Text = litres;
        page.FindByName<Entry>("EntryAmount").Text = amount;
        page.Click("Save");
    }

    [Fact]
    public void FuelLogShowsTheVehicleNewestFirst()
    {
        var (_, page, viewModel) = OpenFuelLog();

        // The seeded vehicle has three logs, and the list must show the highest ID first.
        Assert.Equal([3, 2, 1], viewModel.Items.Select(f => f.ID));
        Assert.Contains(page.GetVisualTreeDescendants().OfType<Label>(), l => l.Text == "CA 123-456");
    }

    [Fact]
    public void FillingUpFromASupplierAddsALogTheFuelLogShows()
    {
        var (window, fuelLog, fuelViewModel) = OpenFuelLog();
        var (page, viewModel) = FillUp(window, fuelLog);
        var suppliers = Choose<SelectSupplierPage>(page, "SupplierChoice");
        Pick(suppliers, suppliers.Suppliers.Single(s => s.SupplierName == "Engen Highway"));
        Assert.False(viewModel.IsBowser);

        EnterReadings(page, "120900", "40.5", "950.25");

        // Waits for all three conditions together, because the count reaching 4 alone does not
        // show that the reload has finished.
        TestApp.WaitFor(() => window.CurrentPage() == fuelLog && fuelViewModel.Items.Count == 4 && !fuelViewModel.IsBusy);
        var added = fuelViewModel.Items[0];
        // OpeningKM 120500 is never typed on the page, so the saved log takes it from elsewhere; a
        // supplier fill-up sends no bowser usage.
        Assert.Equal((2, 1, 1, 120500, 120900, 40.5m, 950.25m, null), (added.SupplierID, added.VehicleID, added.DriverID, added.OpeningKM, added.ClosingKM, added.Litres, added.Amount, added.BowserUsageID));
    }

    [Fact]
    public void FillingUpFromABowserSendsTheBowserUsage()
    {
        var (window, fuelLog, _) = OpenFuelLog();
        var (page, viewModel) = FillUp(window, fuelLog);
        Assert.Equal(("Select", "Select"), (ChoiceText(page, "SupplierChoice"), ChoiceText(page, "BowserChoice")));
        var suppliers = Choose<SelectSupplierPage>(page, "SupplierChoice");
        // The first supplier is the Bowser entry (see the order test below), and choosing it shows
        // the bowser choice.
        Pick(suppliers, suppliers.Suppliers[0]);
        Assert.True(page.FindByName<Border>("BowserChoice").IsVisible);
        var bowsers = Choose<SelectBowserPage>(page, "BowserChoice");
        Pick(bowsers, bowsers.Bowsers.Single(b => b.Name == "Site Tank"));
        Assert.Equal(("Bowser", "Site Tank"), (ChoiceText(page, "SupplierChoice"), ChoiceText(page, "BowserChoice")));

        EnterReadings(page, "120800", "30", "690");

        TestApp.WaitFor(() => window.CurrentPage() == fuelLog);
        var usage = TestApp.Demo.BowserUsages.Single();
        // The server must hold exactly one bowser usage, made from the typed readings and the
        // chosen tank.
        Assert.Equal((2, 1, 120800, 30m, 690m), (usage.BowsersID, usage.VehiclesID, usage.ODO_Reading, usage.Litres, usage.Amount));
        Assert.Equal(usage.ID, TestApp.Demo.FuelLogs.Single(f => f.ID == 5).BowserUsageID);
    }

    [Fact]
    public void SupplierPopupListsBowserFirstAndSearchFilters()
    {
        var (window, fuelLog, _) = OpenFuelLog();
        var (page, _) = FillUp(window, fuelLog);
        var popup = Choose<SelectSupplierPage>(page, "SupplierChoice");
        var list = popup.FindByName<CollectionView>("lstSupplier");
        // The Bowser entry is listed before the real suppliers.
        Assert.Equal(["Bowser", "Shell Main Road", "Engen Highway"], ((IEnumerable<Supplier>)list.ItemsSource).Select(s => s.SupplierName));

        // The lowercase "road" still matches "Shell Main Road", so the filter ignores case.
        popup.GetVisualTreeDescendants().OfType<SearchBar>().Single().Text = "road";

        Assert.Equal(["Shell Main Road"], ((IEnumerable<Supplier>)list.ItemsSource).Select(s => s.SupplierName));
    }

    [Fact]
    public void ChangingFromABowserToASupplierAndBackClearsTheBowser()
    {
        var (window, fuelLog, _) = OpenFuelLog();
        var (page, _) = FillUp(window, fuelLog);
        var suppliers = Choose<SelectSupplierPage>(page, "SupplierChoice");
        Pick(suppliers, suppliers.Suppliers[0]);
        var bowsers = Choose<SelectBowserPage>(page, "BowserChoice");
        Pick(bowsers, bowsers.Bowsers.Single(b => b.Name == "Site Tank"));
        suppliers = Choose<SelectSupplierPage>(page, "SupplierChoice");
        Pick(suppliers, suppliers.Suppliers.Single(s => s.SupplierName == "Engen Highway"));
        suppliers = Choose<SelectSupplierPage>(page, "SupplierChoice");
        Pick(suppliers, suppliers.Suppliers[0]);
        // Going to Engen and back to Bowser leaves the bowser unchosen, so the save sends no usage
        // and SupplierID 0.
        Assert.Equal(("Bowser", "Select"), (ChoiceText(page, "SupplierChoice"), ChoiceText(page, "BowserChoice")));

        EnterReadings(page, "120800", "30", "690");

        TestApp.WaitFor(() => window.CurrentPage() == fuelLog);
        Assert.Empty(TestApp.Demo.BowserUsages);
        Assert.Equal(0, TestApp.Demo.FuelLogs.Single(f => f.ID == 5).SupplierID);
    }

    [Fact]
    public async Task ServerErrorsAreShownAndLeaveTheFuelPagesUsable()
    {
        var (window, fuelLog, fuelViewModel) = OpenFuelLog();
        var (page, _) = FillUp(window, fuelLog);
        var suppliers = Choose<SelectSupplierPage>(page, "SupplierChoice");
        Pick(suppliers, suppliers.Suppliers[1]);
        // From here every demo call answers NotFound; the next test's fresh start seeds the
        // company again.
        TestApp.ServerDown();

        EnterReadings(page, "120900", "40", "900");
        page.TapOkOnServerError();
        Assert.Same(page, window.CurrentPage());

        // Going back makes the fuel log reload, which fails too and leaves the list empty.
        await window.Page.Navigation.PopAsync();
        fuelLog.TapOkOnServerError();
        Assert.Empty(fuelViewModel.Items);

        ((IMenuItemController)fuelLog.ToolbarItems.Single(t => t.Text == "Fill Up")).Activate();
        // The fill-up page's own loading fails as well, and tapping Ok must still leave it not
        // busy.
        TestApp.WaitFor(() => window.CurrentPage() is AddFuelPage);
        window.CurrentPage().TapOkOnServerError();
    }
}
