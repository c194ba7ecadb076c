// Stand-in for CommunityToolkit.Maui's popups (not served here). Nothing is drawn: a shown popup is a logical child
// of the page it is shown on until it closes, so the platform stand-in and the tests can act on it.
using CommunityToolkit.Maui.Core;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Views")]

namespace CommunityToolkit.Maui.Core
{
    public record PopupClosedEventArgs(object Result);
}

namespace CommunityToolkit.Maui.Views
{
    public class Popup : ContentView
    {
        private readonly TaskCompletionSource<object> closed = new();

        public Size Size { get; set; }

        public event EventHandler<PopupClosedEventArgs> Closed;

        public Task CloseAsync(object result = null)
        {
            (Parent as Page)?.RemoveLogicalChild(this);
            Closed?.Invoke(this, new PopupClosedEventArgs(result));
            closed.TrySetResult(result);
            return Task.CompletedTask;
        }

        internal Task<object> Show(Page page)
        {
            page.AddLogicalChild(this);
            return closed.Task;
        }
    }

    public static class PopupExtensions
    {
        public static void ShowPopup(this Page page, Popup popup) => popup.Show(page);

        public static Task<object> ShowPopupAsync(this Page page, Popup popup) => popup.Show(page);
    }
}
