// Stand-in for the phone: starts the fleet web service stand-in and the app against it, signs in when given
// a company code, username and password, and prints the current page and the alerts it raised.
using FleetServer;
using Pelbenor.Platform;
using Pelbenor.Utilities;

var server = FleetService.Create("http://127.0.0.1:0");
await server.StartAsync();
PhonePlatform.Install();
Preferences.Set(MobiConstants.SERVER_URL, server.Urls.First() + "/{0}/");
var navigation = (NavigationPage)PhonePlatform.Start().Page;
if (args.Length == 3)
{
    var login = navigation.CurrentPage;
    login.FindByName<Entry>("EntryCompanyCode").Text = args[0];
    login.FindByName<Entry>("EntryUsername").Text = args[1];
    login.FindByName<Entry>("EntryPassword").Text = args[2];
    ((IButtonController)login.FindByName<Button>("BtnLogin")).SendClicked();
}
await Task.Delay(1000);
var page = navigation.CurrentPage;
Console.WriteLine($"{page.GetType().Name}: {page.Title}");
foreach (var text in page.GetVisualTreeDescendants().OfType<IText>())
    if (text is VisualElement element && IsShown(element) && !string.IsNullOrEmpty(text.Text))
        Console.WriteLine(text.Text);
foreach (var alert in PhonePlatform.Alerts(page))
    Console.WriteLine($"{alert.Title}: {alert.Message}");
await server.StopAsync();

static bool IsShown(Element element) => element is not VisualElement { IsVisible: false } && (element.Parent is null || IsShown(element.Parent));
