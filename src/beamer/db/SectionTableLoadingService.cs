using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using beamer.model.db;
using jalrofen.data;
using beamer.model;
using beamer.model.shape;

namespace beamer.db
{
    class SectionTableLoadingService
    {
        public SectionInfoParsingService sectionInfoParsingService = new SectionInfoParsingService();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void parseFile(Func<string> getNextLine, Action<ShapeInfo> consumeEntry)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void parseColumnHeader(string src, out string columnName, out List<string> arguments)
        {
            var splits = src.Split(':');
            columnName = splits.First();
            arguments = splits.Skip(1).ToList();
        }
    }
}
