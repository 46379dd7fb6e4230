/*
 * Binds a solid round section's diameter, named d, to the depth shape-property key; getBindings
 * returns it alone.
 */
namespace beamer.model.crosssection.binding.bindings{
internal class RoundSolidBindings : ICrossSectionBindings
{
    readonly Binding Diameter=new Binding(
            "d",new[] { beamer.model.db.shape_property_key.depth },
            m=>((RoundSolidCrossSection)m).diameter.Value,
            (m,a)=>((RoundSolidCrossSection)m).diameter=a
            );

    public Binding[] getBindings() => new[] { Diameter };
}

}
