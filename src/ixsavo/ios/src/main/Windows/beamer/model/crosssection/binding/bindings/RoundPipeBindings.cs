namespace beamer.model.crosssection.binding.bindings{
internal class RoundPipeBindings : ICrossSectionBindings
{
    readonly Binding OuterDiameter=BindingHelper.bindCoordinate(
            "w",XMLPath.parse("/x/Diameter",pack),
            m=>m.DiameterCoord,
            (m,a)=>m.DiameterCoord=a
            );

    readonly Binding InnerDiameter=BindingHelper.bindCoordinate(
            "w",XMLPath.parse("/x/InnerDiameter",pack),
            m=>m.InnerDiameterCoord,
            (m,a)=>m.InnerDiameterCoord=a
            );

}

}
