using System.Linq;

namespace ixtaro.numerics
{
    /// <summary>How a unit relates to the reference unit of its measurement type.</summary>
    internal class ConversionBase
    {
        public static readonly ConversionBase itself = new ConversionLinear(1);

        /// <summary>No known relation to the reference unit: values are not converted.</summary>
        public static readonly ConversionBase unknown = new ConversionBase();

        /// <summary>How many reference units make one of this unit; no value when unknown.</summary>
        public virtual RationalNumber reference => default;
    }

    internal class ConversionLinear : ConversionBase
    {
        readonly double factor;

        public ConversionLinear(double factor)
        {
            this.factor = factor;
        }

        public override RationalNumber reference => new RationalNumber(factor);

        public static ConversionLinear fromLesserToConversion(double factor) => new ConversionLinear(factor);

        public static ConversionLinear fromConversionToLesser(double factor) => fromLesserToConversion(factor);

        /// <summary>The names of the length units of this size that go by <paramref name="name"/>.</summary>
        public string[] quickMatches(string name) => LengthUnits.All
            .Where(unit => unit.names.Contains(name) && unit.ReferenceConversion.hasValue(out var conversion)
                           && System.Math.Abs(conversion - factor) <= 1e-12 * factor)
            .SelectMany(unit => unit.names)
            .ToArray();
    }

    /// <summary>A unit whose zero is the zero of the reference unit.</summary>
    internal class DerivedZero : ConversionBase
    {
        public static readonly DerivedZero instance = new DerivedZero();
    }

    /// <summary>A unit that is also written with the symbols of another unit.</summary>
    internal class ConversionToSymbols : ConversionBase
    {
        public ConversionToSymbols(unit_info_data to)
        {
        }
    }
}
