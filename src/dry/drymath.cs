namespace dry
{
    static class drymath
    {
        /// <summary>The value kept between min and max (max wins where they cross).</summary>
        public static double clamp(double value, double min, double max) => System.Math.Min(System.Math.Max(value, min), max);
    }
}
