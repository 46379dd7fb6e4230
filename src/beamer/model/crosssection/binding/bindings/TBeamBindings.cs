/*
 * Binds the four dimensions of a T section to short names and shape-property keys: height to
 * depth, the middle section to web thickness, and the top section's length and thickness to flange
 * width and flange thickness.
 */
namespace beamer.model.crosssection.binding.bindings{
internal class TBeamBindings : ICrossSectionBindings
{
    readonly Binding TotalHeight=new Binding(
            "h",new[] { beamer.model.db.shape_property_key.depth },
            m=>((TBeamCrossSection)m).totalHeight.Value,
            (m,a)=>((TBeamCrossSection)m).totalHeight=a
            );

    readonly Binding MiddleSectionThickness=new Binding(
            "H_w",new[] { beamer.model.db.shape_property_key.web_thickness },
            m=>((TBeamCrossSection)m).middleSectionThickness.Value,
            (m,a)=>((TBeamCrossSection)m).middleSectionThickness=a
            );

    readonly Binding TopSectionLength=new Binding(
            "W_f",new[] { beamer.model.db.shape_property_key.flange_width },
            m=>((TBeamCrossSection)m).topSectionLength.Value,
            (m,a)=>((TBeamCrossSection)m).topSectionLength=a
            );

    readonly Binding TopSectionThickness=new Binding(
            "H_f",new[] { beamer.model.db.shape_property_key.flange_thickness },
            m=>((TBeamCrossSection)m).topSectionThickness.Value,
            (m,a)=>((TBeamCrossSection)m).topSectionThickness=a
            );


    /// <summary>
    /// Each call builds a new array but reuses the same four Binding objects, in the order height,
    /// web, flange width, flange thickness.
    /// </summary>
    public Binding[] getBindings() => new[] { TotalHeight, MiddleSectionThickness, TopSectionLength, TopSectionThickness };
}

}
