/*
 * Declares SvgContent, a class with no members.
 */
namespace jalrofen.drawing
{
    class SvgContent
    {
    }
}
