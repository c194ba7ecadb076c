// Stand-in for the phone platform's part (no MAUI workload here): it sets MAUI's dispatcher, gives Preferences a
// storage in memory, calls MauiProgram.CreateMauiApp(), creates the window as a platform does and reads the alerts
// that a page raised.
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Dispatching;

namespace Pelbenor.Platform;

public static class PhonePlatform
{
    /// <summary>
    /// What the platform has in place before the app starts: the dispatcher and the Preferences storage.
    /// </summary>
    public static void Install()
    {
        DispatcherProvider.SetCurrent(new Dispatcher());
        typeof(Preferences).GetMethod("SetDefault", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, [Storage]);
    }

    public static Window Start()
    {
        Install();
        var services = MauiProgram.CreateMauiApp().Services;
        IWindow window = services.GetRequiredService<IApplication>().CreateWindow(new ActivationState(new MauiContext(services)));
        window.Created();
        window.Activated();
        return (Window)window;
    }

    /// <summary>
    /// The alerts that a page raised: without a platform, MAUI keeps each one queued on the page, never shown.
    /// </summary>
    public static IEnumerable<AlertArguments> Alerts(Page page) =>
        ((List<Action>)typeof(Page).GetField("_pendingActions", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(page)!)
            .ToArray().SelectMany(show => show.Target!.GetType().GetFields().Select(field => field.GetValue(show.Target)).OfType<AlertArguments>());

    private static readonly MemoryPreferences Storage = new();

    private class MemoryPreferences : IPreferences
    {
        private readonly Dictionary<(string, string), object> values = [];

        public bool ContainsKey(string key, string sharedName) => values.ContainsKey((sharedName, key));

        public void Remove(string key, string sharedName) => values.Remove((sharedName, key));

        public void Clear(string sharedName)
        {
            foreach (var key in values.Keys.Where(k => k.Item1 == sharedName).ToList())
                values.Remove(key);
        }

        public void Set<T>(string key, T value, string sharedName) => values[(sharedName, key)] = value;

        public T Get<T>(string key, T defaultValue, string sharedName) =>
            values.TryGetValue((sharedName, key), out var value) ? (T)value : defaultValue;
    }

    /// <summary>
    /// Runs dispatched work at once on the calling thread.
    /// </summary>
    private class Dispatcher : IDispatcher, IDispatcherProvider
    {
        public bool IsDispatchRequired => false;

        public bool Dispatch(Action action)
        {
            action();
            return true;
        }

        public bool DispatchDelayed(TimeSpan delay, Action action)
        {
            Task.Delay(delay).ContinueWith(_ => action());
            return true;
        }

        public IDispatcherTimer CreateTimer() => throw new NotSupportedException("No timers on the platform stand-in.");

        public IDispatcher GetForCurrentThread() => this;
    }
}
