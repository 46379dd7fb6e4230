using System;

namespace dike.math.Algebra
{
    /// <summary>How an interval's bounds were found: from every value (brute force), or from its largest alone (short).</summary>
    enum BoundSystem { BruteForce, Short }

    /// <summary>The values between two bounds, how the bounds were found, and the plot they span (where they came from one).</summary>
    readonly record struct Interval<T>(T min, T max, BoundSystem boundSystem)
    {
        public ixsavo.model.plots.plot_model? plot { get; init; }
    }
}

namespace dike.lang
{
    static class SafeUtils
    {
        /// <summary>What the function makes of the value; its default where a part of the value is missing.</summary>
        public static R safe<T, R>(T value, Func<T, R> f)
        {
            try
            {
                return f(value);
            }
            catch (Exception e) when (e is NullReferenceException or InvalidOperationException)
            {
                return default;
            }
        }
    }
}

namespace ixsavo.model.units
{
    /// <summary>A stress taken back to the solver's units (Pa) from the material's, where the material gives it.</summary>
    readonly struct reverse_units
    {
        public readonly jalrofen.view.optional<ixtaro.units.Length> maybeValue;
        reverse_units(ixtaro.units.Length value) { maybeValue = new jalrofen.view.optional<ixtaro.units.Length> { hasValue = true, value = value }; }

        public bool hasValue => maybeValue.hasValue;

        public static reverse_units safe(Func<ixtaro.units.Length> value)
        {
            try
            {
                return new reverse_units(value());
            }
            catch (Exception e) when (e is NullReferenceException or InvalidOperationException)
            {
                return nil();
            }
        }

        public static reverse_units nil() => default;
    }
}
