using System.IO;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Starts the app once for the tests, as iOS would: Application.Main runs to its end,
/// on a fresh install (what the app keeps on the device, where it keeps it, is deleted first).
static class AppStart {
    static bool started;

    public static void ensureStarted() {
        // Main runs once per test run, so every later test meets the app and designs the earlier
        // ones left.
        if (started) return;
        started = true;
        var data = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
        if (Directory.Exists(Path.Combine(data, "ixsavo"))) Directory.Delete(Path.Combine(data, "ixsavo"), true);
        File.Delete(Path.Combine(data, "shape_library7_page.json")); // the section library's page
        // Main is not public, hence the lookup with the NonPublic and Static binding flags.
        typeof(ixtaro.app.Application).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
            .Invoke(null, new object[] { new string[0] });
    }
}
