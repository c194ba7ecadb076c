// Stand-in for Prism's page lifecycle interface (Prism is not served here): PageNavigationService calls it from the page's Appearing and Disappearing.
namespace Prism.AppModel;

public interface IPageLifecycleAware
{
    void OnAppearing();
    void OnDisappearing();
}
