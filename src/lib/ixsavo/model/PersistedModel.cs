using Newtonsoft.Json;

namespace ixsavo.model
{
    /// <summary>A model that is kept on the device as a file.</summary>
    interface PersistedModel
    {
        /// <summary>The model as its file holds it.</summary>
        string asFile() => JsonConvert.SerializeObject(this);
    }
}
