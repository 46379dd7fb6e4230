/*
 * Groups ten lowercase string keys for material categories; the only multi-word key, cast-iron,
 * joins its words with a hyphen.
 */
namespace beamer.material
{
    static class MaterialCategory
    {
        public const string Aluminum = "aluminum";
        public const string CastIron = "cast-iron";
        public const string Copper = "copper";
        public const string Magnesium = "magnesium";
        public const string Steel = "steel";
        public const string Titanium = "titanium";
        public const string Concrete = "concrete";
        public const string Plastic = "plastic";
        public const string Wood = "wood";
        public const string Glulam = "glulam";
    }
}
