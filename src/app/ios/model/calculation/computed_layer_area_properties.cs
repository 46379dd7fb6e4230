/*
 * Holds a layer's area, perimeter, centroid in absolute coordinates and two flip flags;
 * CrossSectionModel.layerAreaProperties fills the first three and leaves both flags at their
 * defaults.
 */
using System;
using jalrofen.vectors;
using ixtaro.numerics;
using KellermanSoftware.CompareNetObjects;
using Microsoft.CodeAnalysis;

namespace beamer.model.calculation
{
    struct computed_layer_area_properties {
        
        public Vector centerOfMassInAbsoluteCoordinates { get; set; }
        public Double area { get; set; }
        public Double perimeter { get; set; }

        public bool area1Flipped { get; set; }

        public bool? area2Flipped { get; set; }
    }
}
