/*
 * Binds the four dimensions of a rectangular pipe section to a short name and shape-property keys.
 * Each binding has a getter and a setter that cast the model to RectangularPipeCrossSection, and
 * getBindings hands them out in a fixed order.
 */
namespace beamer.model.crosssection.binding.bindings{
internal class RectangularPipeBindings : ICrossSectionBindings
{
    readonly Binding TotalWidth=new Binding(
            "w",new[] { beamer.model.db.shape_property_key.width },
            m=>((RectangularPipeCrossSection)m).totalWidth.Value,
            (m,a)=>((RectangularPipeCrossSection)m).totalWidth=a
            );

    readonly Binding TotalHeight=new Binding(
            "h",new[] { beamer.model.db.shape_property_key.depth },
            m=>((RectangularPipeCrossSection)m).totalHeight.Value,
            (m,a)=>((RectangularPipeCrossSection)m).totalHeight=a
            );

    /// <summary>
    /// Both wall thickness bindings list the same key, wall_thickness_design. A model of another
    /// type makes the casts throw InvalidCastException.
    /// </summary>
    readonly Binding HorizontalWallThickness=new Binding(
            "H_t",new[] { beamer.model.db.shape_property_key.wall_thickness_design },
            m=>((RectangularPipeCrossSection)m).horizontalWallThickness.Value,
            (m,a)=>((RectangularPipeCrossSection)m).horizontalWallThickness=a
            );

    readonly Binding VerticalWallThickness=new Binding(
            "W_t",new[] { beamer.model.db.shape_property_key.wall_thickness_design },
            m=>((RectangularPipeCrossSection)m).verticalWallThickness.Value,
            (m,a)=>((RectangularPipeCrossSection)m).verticalWallThickness=a
            );
    public Binding[] getBindings() => new[] { TotalWidth, TotalHeight, HorizontalWallThickness, VerticalWallThickness };
}

}
