namespace beamer.model.crosssection.binding.bindings{
internal class TBeamBindings : ICrossSectionBindings
{
    readonly Binding TotalHeight=BindingHelper.bindCoordinate(
            "h",XMLPath.parse("/x/TotalHeight",pack),
            m=>m.TotalHeightCoord,
            (m,a)=>m.TotalHeightCoord=a
            );

    readonly Binding MiddleSectionThickness=BindingHelper.bindCoordinate(
            "H_w",XMLPath.parse("/x/MiddleSectionThickness",pack),
            m=>m.MiddleSectionThicknessCoord,
            (m,a)=>m.MiddleSectionThicknessCoord=a
            );

    readonly Binding TopSectionLength=BindingHelper.bindCoordinate(
            "W_f",XMLPath.parse("/x/TopSectionLength",pack),
            m=>m.TopSectionLengthCoord,
            (m,a)=>m.TopSectionLengthCoord=a
            );

    readonly Binding TopSectionThickness=BindingHelper.bindCoordinate(
            "W_f",XMLPath.parse("/x/TopSectionThickness",pack),
            m=>m.TopSectionThicknessCoord,
            (m,a)=>m.TopSectionThicknessCoord=a
            );


}

}
