/*
 * Groups a shape's centre of mass, area and perimeter into one value.
 */
using jalrofen.vectors;
using ixtaro.numerics;

namespace beamer.model.calculation
{
    struct first_and_second_order_props {
        public Vector centerOfMass { get; set; }
        public double area { get; set; }
        public double perimeter { get; set; }
    }
}
