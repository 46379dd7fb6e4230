/*
 * Pairs the Ix and Iy values of a section in one struct.
 */
namespace beamer.model.calculation
{
    struct fourth_order_props
    {
        public double Ix { get; set; }
        public double Iy { get; set; }
    }
}
