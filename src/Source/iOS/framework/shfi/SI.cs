namespace beamer.model.material
{
    /// <summary>The SI unit system of the material tables: strengths in Pa, density in kg/m³.</summary>
    static class SI
    {
        public const string NAME = "SI";

        /// <summary>Megapascals, in Pa.</summary>
        public static double MPa(this int value) => value * 1e6;

        /// <summary>Meganewtons per square centimetre, in Pa.</summary>
        public static double MNperCM(this int value) => value * 1e6 / 1e-4;
    }
}
