/*
 * Declares SavedModeSerialization, an empty static class in the JSON serialization namespace.
 */
using ixsavo.model.design.state;
using ixsavo.model.design;

namespace jalrofen.json_serialization
{
    internal static class SavedModeSerialization
    {
    }
}
