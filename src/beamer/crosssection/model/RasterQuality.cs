/*
 * Named raster quality levels, each carrying an integer from 4 to 1024.
 */
namespace beamer.crosssection
{
    public enum RasterQuality
    {
        unsafe_minimal = 4,
        drawing_low = 16,
        drawing_high = 32,
        fast_calculation = 64,
        calculation = 1024
    }
}
