/*
 * Horizontal text alignments, as set on a native label's textAlignment.
 */
namespace jalrofen.view
{
    enum PTextAlignment { left, center, right }
}
