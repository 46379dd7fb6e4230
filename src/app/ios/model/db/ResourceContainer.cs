using System.Collections.Generic;

namespace beamer.model.db
{
    /// <summary>The in-memory section database: every property value of every loaded shape.</summary>
    class ResourceContainer
    {
        public static readonly ResourceContainer shared = new ResourceContainer();

        /// <summary>The section databases whose sections are shown: all that the app holds.</summary>
        public string[] enabled_dbs => global::beamer.global.managed_databases;

        readonly List<PropertyValuePairInfo> descriptions = new List<PropertyValuePairInfo>();

        public void add(PropertyValuePairInfo description)
        {
            lock (descriptions) descriptions.Add(description);
        }
    }
}
