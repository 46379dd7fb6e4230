/*
 * Builds the fixed set of beam view stylesheets once, when the class is first used. make sets
 * colours, pens and label styles from a single 13-point Helvetica font. Each public property holds
 * either its result or a copy made with a with expression that changes one or two flags.
 */
using beamer.model.render;
using beamer.model.shape;
using jalrofen.drawing;
using YamlDotNet.Serialization;
using jalrofen.config;

namespace ixsavo.view.beam {
    static class BeamViewStyles {
        /// <summary>The canvas' colours, pens and label styles; read-only styles draw their labels small.</summary>
        static beam_view_stylesheet make(bool enableLoads) {
            // Small labels scale this font by 0.85 and the title by 1.2, while large labels use it
            // unscaled.
            var label = new Font("Helvetica", 13);
            // selectedLoadColor and largeSelected share the same RGB triple. enableLoads affects
            // only largeUnselected, which is gray_20 when true and gray_60 when false.
            return new beam_view_stylesheet {
                loadColor = new color(0xd3, 0x2f, 0x2f), supportColor = color.gray_20, supportLoadColor = color.gray_60,
                selectedLoadColor = new color(0x19, 0x76, 0xd2), boundingBoxColor = color.system_light_gray, loadIconThickness = 1.8,
                crossSectionlessBeam = new Pen(color.gray_40, 1), deflectionLine = new Pen(color.system_dark_gray, 1, line_style.dashed),
                horizontalLine = new Pen(color.system_light_gray, 1), verticalLinePen = new Pen(color.system_light_gray, 1),
                small = new stylesheet(label.scale(0.85), color.gray_40), smallReadOnly = new stylesheet(label.scale(0.85), color.gray_60),
                largeSelected = new stylesheet(label, new color(0x19, 0x76, 0xd2)), largePreselected = new stylesheet(label, color.gray_20),
                largeUnselected = new stylesheet(label, enableLoads ? color.gray_20 : color.gray_60), largeReadonly = new stylesheet(label, color.gray_60),
                title = new stylesheet(label.scale(1.2), color.black),
            };
        }

        public static beam_view_stylesheet readOnly { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; } = make(enableLoads: false);
        public static beam_view_stylesheet editable { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; } = make(enableLoads: true);
        /// <summary>
        /// readonlyCreateNewCard and designPreviewCard get identical settings from separate make
        /// calls. The light-background variant below adds whitening 0.5 on top of the same flag.
        /// </summary>
        public static beam_view_stylesheet readonlyCreateNewCard { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; } = make(enableLoads: false) with { isSimplified = true };
        public static beam_view_stylesheet readonlyCreateNewCardLightBackground { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; } = make(enableLoads: false) with { isSimplified = true, whitening = 0.5 };
        public static beam_view_stylesheet designPreviewCard { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; } = make(enableLoads: false) with { isSimplified = true };
        /// <summary>
        /// Read-only styling plus drawGrayedOutLabels, without the simplified flag.
        /// </summary>
        public static beam_view_stylesheet loadCombinationCard { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; } = make(enableLoads: false) with { drawGrayedOutLabels = true };
    }
}
