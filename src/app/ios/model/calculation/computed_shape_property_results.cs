/*
 * Pairs a section's totals with its area properties and derives the centroid from the bounding
 * box's lower-left corner and the absolute centre of mass.
 */
using KellermanSoftware.CompareNetObjects;
using Microsoft.CodeAnalysis;
using jalrofen.vectors;

namespace beamer.model.calculation
{
    struct computed_shape_property_results
    {
        public computed_layer_properties total { get; set; }
        public computed_layer_area_properties area_props { get; set; }

        /// <summary>
        /// Computed on each read from the two stored values, so it always matches them.
        /// </summary>
        Vector relativeCentroid => total.boundingRectangle.lowerLeft.to(area_props.centerOfMassInAbsoluteCoordinates);

        /// <summary>
        /// Both coordinates are the negated components of relativeCentroid.
        /// </summary>
        public double centroid_x => -relativeCentroid.x;
        public double centroid_y => -relativeCentroid.y;
    }
}
