/*
 * Categories for designation data: the designation itself, dimensions, general and per-axis
 * properties, torsion and extras.
 */
namespace beamer.model.db
{
    enum category
    {
        designation,
        dimension,
        secondary_dimension,
        property,
        property_xx,
        property_yy,
        property_zz,
        property_ww,
        property_torsion,
        extra,
    }
}
