/*
 * Carries the bending properties of a section: the two second moments, the outer perimeter, the
 * bounding box, extreme fiber distances, elastic section moduli and radii of gyration.
 * CrossSectionModel.layerProperties computes all of them from one outline.
 */
using System;
using jalrofen.drawing;
using ixtaro.numerics;
using KellermanSoftware.CompareNetObjects;
using Microsoft.CodeAnalysis;

namespace beamer.model.calculation {
    struct computed_layer_properties {
        public Double Ix { get; set; }
        public Double Iy { get; set; }
        public Double externalPerimeter { get; set; }

        public rectangle boundingRectangle { get; set; }

        /// <summary>
        /// The larger of the centroid's distances to the box's two sides along this axis; a
        /// centroid 1 from the left edge of a box 4 wide gives 3.
        /// </summary>
        public Double extremeFiberDistanceX { get; set; }
        public Double extremeFiberDistanceY { get; set; }

        /// <summary>
        /// The x modulus is Ix divided by extremeFiberDistanceY, and the y modulus is Iy divided by
        /// extremeFiberDistanceX.
        /// </summary>
        public Double elastic_section_modulus_x { get; set; }
        public Double elastic_section_modulus_y { get; set; }

        /// <summary>
        /// The square root of Ix over the area, and likewise of Iy for the yy radius.
        /// </summary>
        public Double radius_of_gyration_xx { get; set; }
        public Double radius_of_gyration_yy { get; set; }
    }
}
