using System;
using dike.math.Algebra;
using ixsavo.model.units;
using ixsavo.view.crosssections.summary;
using ixsavo.view.min.plot;
using ixtaro.numerics;
using ixtaro.units;
using jalrofen.config;

namespace ixsavo.view.design.resultspanel.panels {
    /// <summary>
    /// The page's six cards (allowed, largest and percent of the limit, in tension and in compression) and what its title
    /// and cards read: the section's stress limits (the material's strengths) and the bottom layer's stresses.
    /// </summary>
    partial class BottomBendingStressPage {
        /// <summary>The limits the section's stresses stop at: the material's tensile and compressive strengths, in the design's units.</summary>
        layer_scope crossSectionStressStoppers {
            get {
                var materials = materialCollection.materials(null);
                var pressure = userUnits.unitInfo(MeasurementType.PRESSURE);
                layer_side side(reverse_units strength) => new layer_side { units = pressure, value = strength.maybeValue.hasValue ? new jalrofen.view.optional<double> { hasValue = true, value = strength.maybeValue.value.value } : default, maxValue = strength.maybeValue.get().value };
                return new layer_scope {
                    tension = side(reverse_units.safe(() => materials.min(m => m.tensileStress(0, 0)))),
                    compression = side(reverse_units.safe(() => materials.min(m => m.compressiveStress(0, 0)))),
                };
            }
        }

        /// <summary>The title the function makes of the stoppers; a part missing from them is not recovered from.</summary>
        static string scopedPreventingRecovery(layer_scope stoppers, Func<layer_scope, string> title) => title(stoppers);

        report_builder report_builders(unit_info units) => new report_builder(units, notation);

        /// <summary>The interval between the values the two give at the limits.</summary>
        static Interval<Length> max(Func<bool, Length> low, Func<bool, Length> high) {
            var (a, b) = (low(true), high(true));
            return new Interval<Length>(a.value <= b.value ? a : b, a.value <= b.value ? b : a, BoundSystem.BruteForce);
        }

        /// <summary>
        /// The six cards: the allowed stress (the material's strength, none where it gives none: showMinimumAboveTick), the
        /// largest stress (tension: the largest the bottom layer takes, compression: the largest in size) and the percent
        /// of the limit it reaches, for tension and for compression, in the design's units; "N/A" where they are not available.
        /// </summary>
        void updateCards(DetailsPropertyView strengthTensionCard, DetailsPropertyView maxTensionCard, DetailsPropertyView percentTensionCard,
            DetailsPropertyView strengthCompressionCard, DetailsPropertyView maxCompressionCard, DetailsPropertyView percentCompressionCard, diagrams_update update,
            Length maxTensile, bool available, LightweightUserUnitsFacade userPreferences, Func<layer_scope, double> largestTension,
            double? minTension, double? maxTension, double? minCompression, double? maxCompression, Func<layer_scope, bool> showMinimumAboveTick,
            Length tensileStrengthValue, Length compressiveStrengthValue) {
            var pressure = userPreferences.unitInfo(MeasurementType.PRESSURE);
            var plot = new layer_scope {
                tension = new layer_side { units = pressure, maxValue = maxTension ?? 0 },
                compression = new layer_side { units = pressure, maxValue = -(minCompression ?? 0) },
            };
            var (tension, compression) = (largestTension(plot), plot.compression.maxValue);
            double? tensileStrength = showMinimumAboveTick(plot) ? null : tensileStrengthValue.value;
            double? compressiveStrength = compressiveStrengthValue.value > 0 ? compressiveStrengthValue.value : null;

            (strengthTensionCard.label.text, maxTensionCard.label.text, percentTensionCard.label.text) = ("Allowed tension", "Max. tension", "% of limit (tension)");
            (strengthCompressionCard.label.text, maxCompressionCard.label.text, percentCompressionCard.label.text) = ("Allowed compression", "Max. compression", "% of limit (compression)");
            writeStressRows(strengthTensionCard, maxTensionCard, percentTensionCard, available ? tensileStrength : null, available ? tension : null, pressure);
            writeStressRows(strengthCompressionCard, maxCompressionCard, percentCompressionCard, available ? compressiveStrength : null, available ? compression : null, pressure);
            setNeedsLayout();
        }
    }

    /// <summary>A layer's tension and compression: their units, their value (a strength, where there is one) and their largest value.</summary>
    class layer_scope {
        public layer_side tension, compression;
    }

    class layer_side {
        public unit_info units;
        public jalrofen.view.optional<double> value;
        public double maxValue;
    }

    /// <summary>Writes a value (in the solver's units) for a person to read: in the units, in the notation.</summary>
    readonly struct report_builder {
        readonly unit_info units;
        readonly jalrofen.app.number_display_formatting notation;
        public report_builder(unit_info units, jalrofen.app.number_display_formatting notation) { this.units = units; this.notation = notation; }

        public string forHumanDisplayWithValue(double value) =>
            notation.Format(value_with_units.convert(value_with_units.fromDouble(value, LightweightUserUnitsFacade.createDefaults().unitInfo(units.getFamilyAndType()?.type ?? MeasurementType.PRESSURE)), units)) + " " + units.name();
    }
}
