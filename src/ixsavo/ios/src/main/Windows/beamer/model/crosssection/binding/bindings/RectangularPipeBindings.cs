namespace beamer.model.crosssection.binding.bindings{
internal class RectangularPipeBindings : ICrossSectionBindings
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

    readonly Binding HorizontalWallThickness=BindingHelper.bindCoordinate(
            "H_t",XMLPath.parse("/x/HorizontalWallThickness",pack),
            m=>m.HorizontalWallThicknessCoord,
            (m,a)=>m.HorizontalWallThicknessCoord=a
            );

    readonly Binding VerticalWallThickness=BindingHelper.bindCoordinate(
            "W_t",XMLPath.parse("/x/VerticalWallThickness",pack),
            m=>m.VerticalWallThicknessCoord,
            (m,a)=>m.VerticalWallThicknessCoord=a
            );
}

}
