/*
 * Binds a round pipe's outer and inner diameters to short names and shape-property keys, casting
 * the model to RoundPipeCrossSection in each getter and setter.
 */
namespace beamer.model.crosssection.binding.bindings{
internal class RoundPipeBindings : ICrossSectionBindings
{
    /// <summary>
    /// The outer diameter takes the depth key, under the name w.
    /// </summary>
    readonly Binding OuterDiameter=new Binding(
            "w",new[] { beamer.model.db.shape_property_key.depth },
            m=>((RoundPipeCrossSection)m).outerDiameter.Value,
            (m,a)=>((RoundPipeCrossSection)m).outerDiameter=a
            );

    readonly Binding InnerDiameter=new Binding(
            "d",new[] { beamer.model.db.shape_property_key.inner_diameter },
            m=>((RoundPipeCrossSection)m).innerDiameter.Value,
            (m,a)=>((RoundPipeCrossSection)m).innerDiameter=a
            );

    public Binding[] getBindings() => new[] { OuterDiameter, InnerDiameter };
}

}
