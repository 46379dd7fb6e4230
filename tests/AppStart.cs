using System.IO;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Starts the app once for the tests, as iOS would: Application.Main runs to its end,
/// on a fresh install (the app's store, kept where the app keeps it, is emptied first).
static class AppStart {
    static bool started;

    public static void ensureStarted() {
        if (started) return;
        started = true;
        var store = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "ixsavo");
        if (Directory.Exists(store)) Directory.Delete(store, true);
        typeof(ixtaro.app.Application).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
            .Invoke(null, new object[] { new string[0] });
    }
}
