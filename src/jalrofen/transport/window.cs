using System;
using jalrofen.view;

namespace jalrofen.transport
{
    /// <summary>Tells the user how a request to the web API went.</summary>
    static class window
    {
        public static void alert(string message)
        {
            var alert = UIFramework.Current.createAlert();
            alert.initialize(message, "OK");
            alert.wireEvents();
            _ = alert.show();
        }

        public static void handleApiFailure(Exception failure) => alert($"The server could not be reached: {failure.Message}");
    }
}
