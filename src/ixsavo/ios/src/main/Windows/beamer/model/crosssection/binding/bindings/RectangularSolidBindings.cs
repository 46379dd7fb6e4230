namespace beamer.model.crosssection.binding.bindings{
internal class RectangularSolidBindings : ICrossSectionBindings
{
    readonly Binding TotalWidth=BindingHelper.bindCoordinate(
            "w",XMLPath.parse("/x/TotalWidth",pack),
            m=>m.TotalWidthCoord,
            (m,a)=>m.TotalWidthCoord=a
            );

    readonly Binding TotalHeight=BindingHelper.bindCoordinate(
            "h",XMLPath.parse("/x/TotalHeight",pack),
            m=>m.TotalHeightCoord,
            (m,a)=>m.TotalHeightCoord=a
            );

}

}
