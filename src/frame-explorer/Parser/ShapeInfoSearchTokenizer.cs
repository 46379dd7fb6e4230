/*
 * Declares ShapeInfoSearchTokenizer, a class with no members.
 */
using beamer.model.db;
using beamer.model.parser;
using beamer.model.shape;

namespace beamer.parser
{
    class ShapeInfoSearchTokenizer
    {
    }
}
