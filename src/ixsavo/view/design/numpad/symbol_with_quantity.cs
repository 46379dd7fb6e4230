/*
 * Pairs an input's symbol with the kind of measurement it takes, and gives a fixed instance for
 * each of the beam editor's inputs; an input's quantity also picks the units of a value not typed
 * yet.
 */
using ixtaro.numerics;

namespace ixsavo.view.design.numpad {
    /// <summary>What an input stands for: its symbol and the kind of value it takes.</summary>
    record symbol_with_quantity(string symbol, MeasurementType quantity) {
        public static readonly symbol_with_quantity beam_position = new("x", MeasurementType.length);
        public static readonly symbol_with_quantity end_beam_position = new("x₂", MeasurementType.length);
        public static readonly symbol_with_quantity start_load_magnitude = new("P₁", MeasurementType.force);
        public static readonly symbol_with_quantity end_load_magnitude = new("P₂", MeasurementType.force);
        public static readonly symbol_with_quantity load_angle = new("θ", MeasurementType.angle);
        /// <summary>
        /// Since records compare by value, this equals beam_position, as both hold "x" and length.
        /// </summary>
        public static readonly symbol_with_quantity support_beam_position = new("x", MeasurementType.length);
        public static readonly symbol_with_quantity support_spring_constant = new("k", MeasurementType.forceDensity);
        public static readonly symbol_with_quantity support_displacement = new("Δy", MeasurementType.length);
        /// <summary>
        /// Both reaction components take forces, while bearing_moment takes a moment.
        /// </summary>
        public static readonly symbol_with_quantity bearing_reaction_Y = new("R_y", MeasurementType.force);
        public static readonly symbol_with_quantity bearing_reaction_X = new("R_x", MeasurementType.force);
        public static readonly symbol_with_quantity bearing_moment = new("M", MeasurementType.MOMENT);
    }
}
