/*
 * Shape filter with explicit values: any is 0, sections is 1 and bars is 2.
 */
using hydrogen;
using hydrogen.platform;
namespace beamer.model.material {
enum ShapeSelector : int
{
    any = 0, 
    sections = 1, 
    bars = 2
}
}
