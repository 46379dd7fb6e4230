/*
 * A token that carries one string, EquivalentValue, and has no behavior.
 */
namespace beamer.model.parser
{
    internal class Token
    {
        public string EquivalentValue;
    }
}
