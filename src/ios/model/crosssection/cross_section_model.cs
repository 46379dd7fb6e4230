using System;
using System.Linq;
using ixsavo.crosssection.serialization;
using beamer.model.material;
using JetBrains.Annotations;
using KellermanSoftware.CompareNetObjects;
using Microsoft.CodeAnalysis;
using ixtaro.numerics;
using ixtaro.numerics.io;
using Newtonsoft.Json;
using CalcAs.can.geom.ixn.sections;
using shape = ixsavo.crosssection.serialization.serialized_section;
using beamer.view.section;
using ClipperLib;
using jalrofen.config;

namespace beamer.model.crosssection
{
    /// <summary>
    /// Base for all section kinds; every computed property comes from the outline the raster builds
    /// for the section, in m.
    /// </summary>
    abstract class CrossSectionModel
    {
        internal const double DefaultModelThickness = 0.15;
        
        /// <summary>
        /// One of the SectionTypes keys; shape returns the same string.
        /// </summary>
        public abstract string renderHint { get; }

        /// <summary>
        /// Sets the kind's required dimensions to defaults; in the shown kinds the radii and flange
        /// slope are left as they are.
        /// </summary>
        public abstract void init(LightweightUserUnitsFacade units);

        public abstract double[] getThicknesses();

        public abstract ShapeSelector getCategory();

        /// <summary>The section's properties as its dimensions stand (see <see cref="updateValues"/>).</summary>
        public beamer.model.calculation.computed_shape_property_results properties { get; private set; }

        /// <summary>Brings the section's properties up to date after a dimension changed.</summary>
        public void updateValues() => properties = getProperties(0, 1);

        /// <summary>The box around the section's outline, in m.</summary>
        public jalrofen.drawing.rectangle SectionOverviewFrame => beamer.crosssection.ShapePropertiesCalculator
            .properties(beamer.model.crosssection.raster.CrossSectionRaster.of(this).getDescriptionPath(this)).bounds;

        /// <summary>Area, perimeter and centroid; the centroid's coordinates follow the I1 and I2 directions (0 is x, 1 is y).</summary>
        public beamer.model.calculation.computed_layer_area_properties layerAreaProperties(int I1Direction, int I2Direction)
        {
            // Always unrotated. Only I1Direction matters here: 1 swaps the centroid's x and y, any
            // other value keeps them.
            var p = beamer.crosssection.ShapePropertiesCalculator.properties(outline(0));
            return new beamer.model.calculation.computed_layer_area_properties
            {
                area = p.area,
                perimeter = p.perimeter,
                centerOfMassInAbsoluteCoordinates = I1Direction == 1 ? new jalrofen.vectors.Vector(p.centroid.y, p.centroid.x) : p.centroid,
            };
        }

        /// <summary>
        /// Second moments, section moduli and radii of gyration about the centroid's axes, the I1 direction first;
        /// <paramref name="rotations"/>[1] turns the section clockwise, in degrees.
        /// </summary>
        public beamer.model.calculation.computed_layer_properties layerProperties(NumericVector rotations, int I1Direction, int I2Direction)
        {
            // With fewer than two rotation entries the outline stays unrotated.
            var p = beamer.crosssection.ShapePropertiesCalculator.properties(outline(rotations.Count > 1 ? rotations[1].value : 0));
            // With I1Direction 1 the x and y roles swap throughout: moments, centroid offsets from
            // the box, and box sides.
            var swap = I1Direction == 1;
            double ix = swap ? p.Iy : p.Ix, iy = swap ? p.Ix : p.Iy;
            double cx = swap ? p.centroid.y - p.bounds.y : p.centroid.x - p.bounds.x, cy = swap ? p.centroid.x - p.bounds.x : p.centroid.y - p.bounds.y;
            double width = swap ? p.bounds.height : p.bounds.width, height = swap ? p.bounds.width : p.bounds.height;
            // The extreme fiber is the farther box edge from the centroid: width 4 with the
            // centroid at 1 gives max(1, 3) = 3.
            double fiberX = Math.Max(cx, width - cx), fiberY = Math.Max(cy, height - cy);
            // The modulus about x divides by the fiber distance in y: Ix 8 and fiberY 2 give 4. A
            // zero distance or area gives infinity or NaN, not an exception. Only the first path
            // of the unrotated outline counts toward the external perimeter.
            return new beamer.model.calculation.computed_layer_properties
            {
                Ix = ix,
                Iy = iy,
                externalPerimeter = beamer.crosssection.ShapePropertiesCalculator.properties(outline(0).Take(1).ToArray()).perimeter,
                boundingRectangle = p.bounds,
                extremeFiberDistanceX = fiberX,
                extremeFiberDistanceY = fiberY,
                elastic_section_modulus_x = ix / fiberY,
                elastic_section_modulus_y = iy / fiberX,
                radius_of_gyration_xx = Math.Sqrt(ix / p.area),
                radius_of_gyration_yy = Math.Sqrt(iy / p.area),
            };
        }

        /// <summary>
        /// Each call builds the outline three times, and each build also recomputes the overview
        /// frame.
        /// </summary>
        public beamer.model.calculation.computed_shape_property_results getProperties(int I1Direction, int I2Direction) => new beamer.model.calculation.computed_shape_property_results
        {
            total = layerProperties(new NumericVector(1), I1Direction, I2Direction),
            area_props = layerAreaProperties(I1Direction, I2Direction),
        };

        /// <summary>The section's outline in m at calculation quality, turned clockwise by <paramref name="degreesClockwise"/>.</summary>
        jalrofen.drawing.point[][] outline(double degreesClockwise)
        {
            var frame = SectionOverviewFrame;
            // Raster points are scaled by the frame's longer side: a 0.2 by 0.1 m frame turns
            // (0.5, 0.25) into (0.1, 0.05).
            var size = Math.Max(frame.width, frame.height);
            // The angle is negated so that positive degrees turn clockwise: 90 maps (1, 0) to (0,
            // -1).
            double a = -degreesClockwise * Math.PI / 180, cos = Math.Cos(a), sin = Math.Sin(a);
            return beamer.model.crosssection.raster.CrossSectionRaster.of(this).getPath(this, beamer.crosssection.RasterQuality.calculation)
                .Select(p => p.path.Select(q => new jalrofen.drawing.point((q.x * cos - q.y * sin) * size, (q.x * sin + q.y * cos) * size)).ToArray())
                .ToArray();
        }

        /// <summary>The section's depth (its height), width and wall thickness in m; 0 for a kind without that dimension.</summary>
        public double depth { get => metres(binding.Binding.Depth); set => binding.Binding.Depth.write(this, value_with_units.fromDouble(value, LengthUnits.Meter.key)); }
        /// <summary>
        /// Alias of depth; setting either one writes the same binding in metres.
        /// </summary>
        public double height { get => depth; set => depth = value; }
        public double width { get => metres(binding.Binding.Width); set => binding.Binding.Width.write(this, value_with_units.fromDouble(value, LengthUnits.Meter.key)); }
        public double wallThickness { get => metres(binding.Binding.WallThickness); set => binding.Binding.WallThickness.write(this, value_with_units.fromDouble(value, LengthUnits.Meter.key)); }
        /// <summary>
        /// A value with no unit name counts as absent and reads 0, so a kind without the dimension
        /// yields 0 rather than failing.
        /// </summary>
        double metres(binding.Binding b) { var v = b.getter(this); return v.units.nameId == null ? 0 : v.ValueInDefaultUnits; }

        /// <summary>The section's dimensions by their drawing names, in m: its width (B), depth (H), wall thickness (B2) and inner depth (H2).</summary>
        public enum FieldType { B, H, B2, H2 }
        /// <summary>The section's kind, as its render hint names it.</summary>
        public string shape => renderHint;
        /// <summary>
        /// b2 is the wall thickness and h2 reads the H2 binding; all are in m and 0 when the kind
        /// lacks them.
        /// </summary>
        public double b => width;
        public double h => depth;
        public double b2 => wallThickness;
        public double h2 => metres(binding.Binding.H2);

        /// <summary>The groups of the section's dimension bindings (one group: all of them).</summary>
        public binding.Binding[][] bindings => new[] { binding.CrossSectionBindings.of(this)?.getBindings() ?? new binding.Binding[0] };

        /// <summary>The section the editor edits: a copy of this one.</summary>
        public CrossSectionModel toCrossSectionModel() => clone<CrossSectionModel>();

        /// <summary>A copy of the section that later edits of this one do not change.</summary>
        public T clone<T>() where T : CrossSectionModel => (T)MemberwiseClone();

        /// <summary>A dimension in SI units (m); 0 when it is not set.</summary>
        protected static double si(value_with_units? value) => value?.ValueInDefaultUnits ?? 0;
    }
}
