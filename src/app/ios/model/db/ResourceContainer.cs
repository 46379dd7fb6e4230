using System.Collections.Generic;

namespace beamer.model.db
{
    /// <summary>The in-memory section database: every property value of every loaded shape.</summary>
    class ResourceContainer
    {
        public static readonly ResourceContainer shared = new ResourceContainer();

        readonly List<PropertyValuePairInfo> descriptions = new List<PropertyValuePairInfo>();

        public void add(PropertyValuePairInfo description)
        {
            lock (descriptions) descriptions.Add(description);
        }
    }
}
