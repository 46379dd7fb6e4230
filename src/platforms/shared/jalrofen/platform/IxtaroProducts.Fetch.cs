using System;

namespace jalrofen.app
{
    static partial class IxtaroProducts
    {
        /// <summary>The product whose store ID the environment keeps under the key (the key itself when it keeps none).</summary>
        static IxtaroProduct smartConfigurationFetch(string key) =>
            new IxtaroProduct { appstoreId = Environment.GetEnvironmentVariable(key) ?? key };
    }
}
