using beamer.model.db;

namespace ixsavo.model.crosssections
{
    /// <summary>The section table columns the library sorts by.</summary>
    static class library_property_key
    {
        public const string area = nameof(shape_property_key.area);
    }
}
