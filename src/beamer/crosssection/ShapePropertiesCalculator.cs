using System;
using System.Linq;
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.vectors;

namespace beamer.crosssection
{
    static class ShapePropertiesCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void assertClosedPath(point[] path)
        {
            const string AssertionNoPath = "No path defined. Please fix beaming code.";
            const string AssertionNoEnd = "Path not terminated - need defined end for stress-strain properties";
            
            if (path.Length > 0)
            {
                if(path.Length > 2) // third point enables the check 
                    if (!path.First().EqualsApprox(path.Last(), 1E-5))
                        throw new Exception(AssertionNoEnd);
            }
            else
                System.Diagnostics.Debug.WriteLine(AssertionNoPath);
            if (path.Length > 0) 
                if (!path.First().EqualsApprox(path.Last(), 1E-5))
                    System.Diagnostics.Debug.WriteLine(AssertionNoEnd);
        }
    }
}
