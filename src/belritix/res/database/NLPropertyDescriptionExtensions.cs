/*
 * Gives property descriptions a name.
 */
namespace beamer.model.db
{
    static class NLPropertyDescriptionExtensions
    {
        /// <summary>
        /// The name is simply the description's ToString result.
        /// </summary>
        extension(NLPropertyDescription description)
        {
            /// <summary>The property's column name.</summary>
            public string name => description.ToString();
        }
    }
}
