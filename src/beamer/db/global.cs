using System.Linq;

namespace beamer
{
    /// <summary>What the app keeps for all its screens.</summary>
    static class global
    {
        /// <summary>The section databases the app holds: the standards of the loaded sections (AISC, ...).</summary>
        public static string[] managed_databases =>
            db.SectionSearchService.instance?.search("").SelectMany(shape => shape.standards).Distinct().ToArray() ?? new string[0];
    }
}
