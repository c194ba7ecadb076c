// Stand-in for Prism's navigation (Prism is not served here): pages registered by name are created from MAUI's
// service provider with their view model as BindingContext and pushed on the window's NavigationPage.
using Microsoft.Extensions.DependencyInjection;
using Prism.AppModel;

namespace Prism.Navigation;

public interface INavigationParameters { }

public class NavigationParameters : Dictionary<string, object>, INavigationParameters { }

public interface INavigationAware
{
    void OnNavigatedFrom(INavigationParameters parameters);
    void OnNavigatedTo(INavigationParameters parameters);
}

public interface IInitialize
{
    void Initialize(INavigationParameters parameters);
}

public interface IDestructible
{
    void Destroy();
}

public interface INavigationPageOptions
{
    bool ClearNavigationStackOnNavigation { get; }
}

public interface INavigationService
{
    /// <summary>
    /// Prism's NavigateAsync and GoBackAsync give an INavigationResult and accept paths and
    /// parameters. This stub takes one registered page name only, and an unknown name throws from
    /// Last instead of coming back as a failed result.
    /// </summary>
    Task NavigateAsync(string name);
    Task GoBackAsync();
}

public record ViewRegistration(string Name, Type View, Type ViewModel);

public static class NavigationRegistration
{
    public static IServiceCollection RegisterForNavigation<TView, TViewModel>(this IServiceCollection services)
        where TView : Page where TViewModel : class
    {
        services.AddTransient<TView>().AddTransient<TViewModel>();
        return services.AddSingleton(new ViewRegistration(typeof(TView).Name, typeof(TView), typeof(TViewModel)));
    }

    /// <summary>
    /// The window opens on a NavigationPage whose first page is the one named by startPage.
    /// </summary>
    public static IServiceCollection AddNavigation(this IServiceCollection services, Func<IServiceProvider, string> startPage)
    {
        services.AddSingleton(sp => new PageNavigationService(sp, startPage));
        services.AddSingleton<INavigationService>(sp => sp.GetRequiredService<PageNavigationService>());
        return services.AddSingleton<IWindowCreator>(sp => sp.GetRequiredService<PageNavigationService>());
    }
}

public class PageNavigationService(IServiceProvider services, Func<IServiceProvider, string> startPage) : INavigationService, IWindowCreator
{
    private static INavigation Navigation => Application.Current.Windows[0].Page.Navigation;

    public Window CreateWindow(Application app, IActivationState activationState)
    {
        var page = CreatePage(startPage(services));
        var window = new Window(new NavigationPage(page));
        (page.BindingContext as INavigationAware)?.OnNavigatedTo(new NavigationParameters());
        return window;
    }

    private Page CreatePage(string name)
    {
        var view = services.GetServices<ViewRegistration>().Last(v => v.Name == name);
        var page = (Page)services.GetRequiredService(view.View);
        var viewModel = services.GetRequiredService(view.ViewModel);
        page.BindingContext = viewModel;
        if (viewModel is IPageLifecycleAware aware)
        {
            page.Appearing += (sender, e) => aware.OnAppearing();
            page.Disappearing += (sender, e) => aware.OnDisappearing();
        }
        (viewModel as IInitialize)?.Initialize(new NavigationParameters());
        return page;
    }

    public async Task NavigateAsync(string name)
    {
        var page = CreatePage(name);
        var from = Navigation.NavigationStack.LastOrDefault();
        await Navigation.PushAsync(page);
        (from?.BindingContext as INavigationAware)?.OnNavigatedFrom(new NavigationParameters());
        (page.BindingContext as INavigationAware)?.OnNavigatedTo(new NavigationParameters());
    }

    public async Task GoBackAsync()
    {
        var page = await Navigation.PopAsync();
        (page.BindingContext as INavigationAware)?.OnNavigatedFrom(new NavigationParameters());
        (Navigation.NavigationStack.LastOrDefault()?.BindingContext as INavigationAware)?.OnNavigatedTo(new NavigationParameters());
        (page.BindingContext as IDestructible)?.Destroy();
    }
}
