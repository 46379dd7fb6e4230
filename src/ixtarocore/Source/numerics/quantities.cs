namespace ixtaro.units
{
    /// <summary>A length, or a stress, in the solver's units (m, Pa).</summary>
    internal readonly record struct Length(double value)
    {
        public static Length zero => new Length(0);
        public static Length operator /(Length a, double b) => new Length(a.value / b);
    }

    /// <summary>An angle relative to the beam's axis, in radians.</summary>
    internal readonly record struct RelativeAngle(double radians)
    {
        public static RelativeAngle zero => new RelativeAngle(0);
    }
}
