using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Starts the app once for the tests, as iOS would: Application.Main runs to its end.
static class AppStart {
    static bool started;

    public static void ensureStarted() {
        if (started) return;
        started = true;
        typeof(ixtaro.app.Application).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
            .Invoke(null, new object[] { new string[0] });
    }
}
