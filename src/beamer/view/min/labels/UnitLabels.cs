/*
 * Both constructors are empty, and the static readonly dictionary has no initializer, so
 * unitSemanticToStringKey stays null.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace beamer.view.min.labels
{
    class UnitLabels
    {
        public static readonly Dictionary<string, string> unitSemanticToStringKey;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UnitLabels()
        {
        }
        
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        static UnitLabels()
        {
        }
    }
}
