/*
 * Binds a solid rectangle's width and height to short names and to the width and depth
 * shape-property keys. The getters and setters cast the model to RectangularSolidCrossSection, so
 * another model type throws InvalidCastException.
 */
namespace beamer.model.crosssection.binding.bindings{
internal class RectangularSolidBindings : ICrossSectionBindings
{
    readonly Binding TotalWidth=new Binding(
            "w",new[] { beamer.model.db.shape_property_key.width },
            m=>((RectangularSolidCrossSection)m).width.Value,
            (m,a)=>((RectangularSolidCrossSection)m).width=a
            );

    readonly Binding TotalHeight=new Binding(
            "h",new[] { beamer.model.db.shape_property_key.depth },
            m=>((RectangularSolidCrossSection)m).height.Value,
            (m,a)=>((RectangularSolidCrossSection)m).height=a
            );

    public Binding[] getBindings() => new[] { TotalWidth, TotalHeight };
}

}
