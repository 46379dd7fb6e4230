namespace beamer.model.crosssection.binding.bindings{
internal class RoundSolidBindings : ICrossSectionBindings
{
    readonly Binding Diameter=BindingHelper.bindCoordinate(
            "d",XMLPath.parse("/x/Diameter",pack),
            m=>m.DiameterCoord,
            (m,a)=>m.DiameterCoord=a
            );

}

}
