/*
 * Declares an empty abstract Interaction base type and a two-value build stage enumeration.
 */
namespace jalrofen.app
{
    internal abstract class Interaction
    {
    }

    internal enum DevelopmentStage
    {
        Release,
        Debug,
    }
}
