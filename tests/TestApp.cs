using Pelbenor.Platform;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pelbenor.Tests;

/// <summary>
/// Starts the app as the phone does, on the platform stand-in, and waits on the effects of its async commands.
/// </summary>
public static class TestApp
{
    public static Window Start(bool clearStorage = true)
    {
        PhonePlatform.Install();
        if (clearStorage)
            Preferences.Clear();
        return PhonePlatform.Start();
    }

    public static Page CurrentPage(this Window window) => ((NavigationPage)window.Page).CurrentPage;

    public static void WaitFor(Func<bool> condition)
    {
        var deadline = DateTime.UtcNow.AddSeconds(10);
        while (!condition())
        {
            Assert.True(DateTime.UtcNow < deadline, "timed out");
            Thread.Sleep(20);
        }
    }
}
