using System.Collections.Generic;
using System.Runtime.CompilerServices;

using beamer.common;
using beamer.model.db;
using jalrofen.data;

namespace beamer.model.shape
{
    class Row 
    {
        private readonly string[] cells;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Row(Dictionary<string, (TableColumnInfo<string>, int)[]> columnIndex, string[] cells)
        {
        }
    }
}
