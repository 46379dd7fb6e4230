/*
 * Holds eight doubles for an angle cross-section (an angle, two inertias, two moduli, two radii
 * and an area) in a readonly struct. Each value is set only through an init accessor, so it can be
 * assigned in an object initializer and never changed afterwards. The properties have no getters,
 * so the values live only in the private fields. NoInlining keeps each accessor as its own call.
 */
using System.Runtime.CompilerServices;

using beamer.model.crosssection;
using beamer.model.math;

namespace ixsavo.calculation.properties
{
    readonly struct angle_props
    {
        public double theta { [MethodImpl( MethodImplOptions.NoInlining )] init => _theta = value; }
        public double Iw { [MethodImpl( MethodImplOptions.NoInlining )] init => _Iw = value; }
        public double Iz { [MethodImpl( MethodImplOptions.NoInlining )] init => _Iz = value; }
        public double Sw { [MethodImpl( MethodImplOptions.NoInlining )] init => _Sw = value; }
        public double Sz { [MethodImpl( MethodImplOptions.NoInlining )] init => _Sz = value; }
        public double rw { [MethodImpl( MethodImplOptions.NoInlining )] init => _rw = value; }
        public double rz { [MethodImpl( MethodImplOptions.NoInlining )] init => _rz = value; }
        public double area { [MethodImpl( MethodImplOptions.NoInlining )] init => _area = value; }

        /// <summary>
        /// Backing fields written once by the init accessors above. Because the struct is readonly,
        /// they cannot change after construction.
        /// </summary>
        private readonly double _theta, _Iw, _Iz, _Sw, _Sz, _rw, _rz, _area;
    }
}
