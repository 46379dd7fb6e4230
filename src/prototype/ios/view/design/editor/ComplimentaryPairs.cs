using System;
using System.Collections.Generic;
using System.Linq;

namespace ixsavo.view.design.editor
{
    static class ComplimentaryPairs
    {
        /// <summary>
        /// Pairs the entries with the cells that show them: a cell stays where the match takes it for an entry. The rest
        /// are handed over: the indices and the entries that have no cell (to make theirs) and the cells left (to remove).
        /// </summary>
        public static void FindComplimentaryPairsInto<TEntry, TCell>(this TEntry[] entries, TCell[] cells, Func<TEntry, TCell, bool> match,
            Action<int[], ILookup<TCell, TCell>, TEntry[]> rest, out bool redoLayout)
        {
            var kept = cells.Where(cell => entries.Any(entry => match(entry, cell))).ToArray();
            var newIds = Enumerable.Range(0, entries.Length).Where(i => !kept.Any(cell => match(entries[i], cell))).ToArray();
            var old = cells.Except(kept).ToLookup(cell => cell);
            rest(newIds, old, newIds.Select(i => entries[i]).ToArray());
            redoLayout = newIds.Length > 0 || old.Count > 0;
        }
    }
}
