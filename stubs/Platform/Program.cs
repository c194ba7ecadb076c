// Stand-in for the phone: starts the app through the platform stand-in and prints the current page.
using Pelbenor.Platform;

var window = PhonePlatform.Start();
var page = ((NavigationPage)window.Page).CurrentPage;
Console.WriteLine($"{page.GetType().Name}: {page.Title}");
foreach (var text in page.GetVisualTreeDescendants().OfType<IText>())
    if (text is VisualElement element && IsShown(element) && !string.IsNullOrEmpty(text.Text))
        Console.WriteLine(text.Text);

static bool IsShown(Element element) => element is not VisualElement { IsVisible: false } && (element.Parent is null || IsShown(element.Parent));
