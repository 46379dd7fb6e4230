using jalrofen.vectors;

namespace ixsavo.model.solver
{
    /// <summary>
    /// Visibility state flags that may be written from the solution's execution, which may in turn govern aspects of how and whether results are displayed to the user.
    /// </summary>
    internal struct solver_output_flags
    {

        /// <summary>
        /// Plain public fields. A default instance has every bool flag false and every nullable
        /// check null.
        /// </summary>
        public bool displayShearAndMomentResults;

        public bool displayShear;

        public bool displayTensile;

        public bool displayMoment;

        /// <summary>
        /// Whether Deflection plot results should be displayed. 
        /// </summary>
        public bool displayDeflectionResults;

        /// <summary>
        /// Whether Slope plot results should be displayed. 
        /// </summary>
        public bool displaySlopeResults;

        public bool displayAddOneLoad;

        public bool displayAddOneSupport;

        public bool displayAddMoreSupports;

        /// <summary>
        /// Three-state: null means not determined, which is distinct from false.
        /// </summary>
        public bool? unstableSystemOfEquations;

        public bool? solutionDoesNotPassForceCheck;

        public bool? solutionDoesNotPassMomentCheck;

        /// <summary>
        /// Non-nullable here, unlike the same-named flags in solver_input.
        /// </summary>
        public bool someLoadsIgnored;

        public bool someConstraintsIgnored;

        public bool fatalError;

        public bool displayHorizontalDeflection;

        public bool displayDeflectionEquations;

    }


    internal struct results_summary
    {
        public double leftDisplacementValue;

        public double rightDisplacementValue;

        public double minDisplacementValue;

        public double maxDisplacementValue;

        public Vector.VectorAggregation bendingCurveMinMax;
    }
}
