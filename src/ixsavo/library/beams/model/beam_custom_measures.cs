using ixtaro.numerics;

namespace ixsavo.library.beams.model
{
    /// <summary>A custom section's measures: its moment of inertia, its weight (its area) and a height they give.</summary>
    record beam_custom_measures(measure cs_inertia, measure cs_weight, measure? cs_height);

    /// <summary>A number in its units, when there is one.</summary>
    struct measure
    {
        public bool HasValue;
        public double Value;
        public unit Units;

        public static measure of(value_with_units? value) => value is value_with_units v ? new measure { HasValue = true, Value = v.value, Units = new unit { info = v.units, power = 1 } } : default;
        public value_with_units value_with_units => ixtaro.numerics.value_with_units.fromDouble(Value, Units.info);
    }

    /// <summary>Units raised to a power (an inertia's units cubed and inverted give those of its cube root).</summary>
    struct unit
    {
        public unit_info info;
        public double power;

        public unit ToCubed() => new unit { info = info, power = power * 3 };
        public unit Reciprocal() => new unit { info = info, power = -power };
        public measure Create(double value) => new measure { HasValue = true, Value = value, Units = this };
    }
}
