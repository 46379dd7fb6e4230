namespace ixsavo.model.calculation
{
    /// <summary>The vertical ruler across the section: where it stands (its mark, 0 at the top fibre to 1 at the bottom) and the section's analysis there.</summary>
    internal class vertical_pointer_results
    {
        public double? mark;
        public section_analysis v;
    }

    /// <summary>
    /// The section's analysis: the values at the vertical ruler (one a diagram), the stresses over its depth, the largest
    /// values seen from its side and its top, its worst stress, and the props its diagrams are drawn with.
    /// </summary>
    internal class section_analysis
    {
        public double[] verticalPointerValuesTable;
        public section_verticals verticals;
        public section_view sideView, topView;
        public double worstCaseStress;
        public object verticalProps;
    }

    /// <summary>The stresses over the section's depth: the shear stress and the angle of the principal (homogeneous) stress.</summary>
    internal class section_verticals
    {
        public ixtaro.units.Length shearStresses;
        public ixtaro.units.RelativeAngle homogRondoStress;
    }

    /// <summary>The section's values as seen from one side.</summary>
    internal class section_view
    {
        public double[] values;

        /// <summary>The smallest and the largest value (none: zero).</summary>
        public (double min, double max) maxValues() => values == null || values.Length == 0 ? (0, 0) : (System.Linq.Enumerable.Min(values), System.Linq.Enumerable.Max(values));
    }
}
