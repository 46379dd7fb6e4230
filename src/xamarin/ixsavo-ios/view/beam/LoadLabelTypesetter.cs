/*
 * Styles and sets the text of every label of a load. For each entry, an undisplayed label is
 * hidden; a displayed one starts from the large read-only style when its controller is being
 * edited, the small style otherwise, shifted by deltaFont(-2). Editable labels are formatted
 * through the stylesheet's calculator formatter, which may replace the style and is followed by
 * another deltaFont(-2); others get read-only text. Bindable controllers then pass through the
 * sign, transformation, text and units modifiers before the text is set and
 * loadView.clickReceivingLabelLoc.x is re-centred on the label.
 */
using System;
using beamer.common.render;
using jalrofen.drawing;
using jalrofen.config;
using jalrofen.vectors;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.common;
using ixsavo.model.support.results;
using ixsavo.view.beam;

namespace ixsavo.view.beam.loads {
	internal static class LoadLabelTypesetter {
        public static void layoutAndStyleMarkers(LoadView loadView, (results_label? labelInfo, IBeamObjectLabelController controller, bool display, bool editable)[] labels, IG graphicsFactory, label_typesetting typesetting) {
            for (var i = 0; i < labels.Length; i++) {
                var l = labels[i];
                // A missing results label becomes the default value, which later skips the sign
                // and transformation modifiers.
                layoutAndStyleMarker(loadView, graphicsFactory, l.labelInfo ?? default(results_label), l.controller, expectedLabelCount: labels.Length, labelRow: -1, typesetting, display: l.display, editable: l.editable);
            }
        }

        private static void layoutAndStyleMarker(LoadView loadView, IG graphicsFactory, results_label labelInfo, IBeamObjectLabelController controller, int expectedLabelCount,
            int labelRow, label_typesetting typesetting, bool display, bool editable) {
            if (!display) { controller.label.isVisible = false; ; return; }

            controller.label.isVisible = true;

            // Bitmap graphics used only to measure and typeset the text.
            graphics_t g = graphicsFactory.bitmap();
            var settings = typesetting.whoIsBeingEdited == controller ? (stylesheet)loadView.Stylesheet.largeReadonly : loadView.Stylesheet.small;
            settings = settings.deltaFont(-2);
            if (editable) {
                loadView.Stylesheet.formatModelValueInCalculatorAsLabel(graphicsFactory, controller,
                    adjustStylesheet: sf => settings = sf,
                    LocationInEditableLabelNextStateWithUnits: g);
                settings = settings.deltaFont(-2);
            } else {
                controller.nextModelValueFormatted = ValueCase.Text(isReadonly: true);
            }

            var labelText = controller.nextModelValueFormatted.valueFormatted;
            // Units are taken from the formatted value before the modifiers run.
            controller.nextModelUnitsFormattedAsLabel = controller.nextModelValueFormatted.units;

            if (controller is IBindableLabelController bindableLabelController) {
                bindableLabelController.nextModelValueText = labelText.text;

                // Sign prefixes and transformations need result values, so they apply only when
                // results info was given.
                if (!labelInfo.Equals(default(results_label))) {
                    LabelModifiers.SignPrefixi.modify(bindableLabelController, labelInfo.xvalues);
                    LabelModifiers.Transformations.appendTransformationsToNextModelValueText(bindableLabelController);
                }

                LabelModifiers.Text.applyToModelValueGoingToBeSet(bindableLabelController);
                LabelModifiers.Units.apply(bindableLabelController);
            }

            // Re-read after the modifiers, which write nextModelValueText.
            labelText = controller.nextModelValueText;
            controller.setLabelText(graphics: g.graphics, style: loadView.Stylesheet, currentValueText: labelText, settings: settings);
            // Writes through ref into loadView's own field; since the centering sets x without
            // reading it, the last label handled decides the click location.
            controller.label.nextState.adjustCenteredLabelLocation(ref loadView.clickReceivingLabelLoc.x, controller.label.nextState.labelRenderInfo.measureWidth(g.graphics));
        }
	}
}
