using System;

namespace ixsavo.model
{
    /// <summary>Marks a record kept on the device as a file (a PersistedModel).</summary>
    [AttributeUsage(AttributeTargets.Class)]
    class PersistenceModelAttribute : Attribute
    {
    }
}
