/*
 * Holds a 2D position whose x and y each carry their units.
 */
using ixtaro.numerics;

namespace frame.model.file;

struct vector_with_units
{
    public value_with_units x { get; set; }
    public value_with_units y { get; set; }
}
