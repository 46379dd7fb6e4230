using System.Runtime.CompilerServices;

namespace beamer.crosssection
{
    /*
     * Dynamic properties relative to neutral axis, calculated after manipulation and shape creation.
     */
    struct internal_stress_props
    {
        /// <summary>
        /// Both fields are written only through the setters below. This struct declares no getters.
        /// </summary>
        double _Ix;
        double _centerOfMassInAbsoluteCoordinatesY;

        public double Ix
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Ix = value;  }
        }

        public double centerOfMassInAbsoluteCoordinatesY
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _centerOfMassInAbsoluteCoordinatesY = value;  }
        }
    }
}
