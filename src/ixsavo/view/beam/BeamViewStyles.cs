using beamer.model.render;
using beamer.model.shape;
using jalrofen.drawing;
using YamlDotNet.Serialization;

namespace ixsavo.view.beam {
    static class BeamViewStyles {
        public static beam_view_stylesheet readOnly { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }
        public static beam_view_stylesheet editable { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }
        public static beam_view_stylesheet readonlyCreateNewCard { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }
        public static beam_view_stylesheet readonlyCreateNewCardLightBackground { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }
        public static beam_view_stylesheet designPreviewCard { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }
        public static beam_view_stylesheet loadCombinationCard { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }
    }
}
