/*
 * Wraps a shape and its cross-section model in a record that exposes section properties under flat
 * names. The constructor reads the shape's two inertia directions once and passes them to three
 * model queries: shape properties, layer properties at three angles, and layer area properties.
 * For angle shapes it also copies eight angle values into an angle_props. Getters then forward to
 * the stored shape-property results or to the shape itself. Others pick a shape-specific section
 * from the model by testing the shape's type, and return null when the type does not match.
 */
using System;
using System.Runtime.CompilerServices;

using beamer.model.calculation;
using beamer.model.crosssection;
using beamer.model.material;
using beamer.model.math;
using beamer.model.shape;

using ixsavo.model.calculation;

namespace ixsavo.calculation.properties
{
    /// <summary>
    /// As a record, two instances compare equal when every stored property matches, including the
    /// computed result objects, so equality follows how those result types compare.
    /// </summary>
    record properties_source: IEquatable<properties_source>
    {
        /// <summary>
        /// All model queries run here, so building an instance does the whole computation and later
        /// reads are cheap. The NoInlining attribute on this and every accessor keeps each one a
        /// separate call rather than merged into its caller.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public properties_source(ShapeInfo shape, CrossSectionModel model, int degreesClockwise)
        {
            (int I1Direction, int I2Direction) = shape.iDirections;
            this.degreesClockwise = degreesClockwise;
            this.shape = shape;
            this.model = model;
            // The same I1/I2 pair from the shape goes to all three model queries, so the stored
            // results agree on their axes.
            this.props = model.getProperties( I1Direction, I2Direction );
            // Requests layer properties at three angles: unrotated, the given clockwise degrees,
            // and their negative. For example, 30 gives the vector {0, 30, -30}.
            this.computed = model.layerProperties(
                new NumericVector( new double[]{ 0, degreesClockwise, -degreesClockwise } ),
                I1Direction, I2Direction
            );
            this.areaProps = model.layerAreaProperties( I1Direction, I2Direction );
            // For any shape other than AngleShape, angleProps stays null. For angle shapes, theta
            // is read straight from the member, while the other seven values are read through
            // IAngleCrossSection.
            bool hasAngle = shape is AngleShape;
            this.angleProps = hasAngle ? new angle_props(){
                theta = model.getMember( ((AngleShape)shape), d => d.theta ),
                Iw = model.getMember( ((AngleShape)shape), d => ((IAngleCrossSection)d).Iw ),
                Iz = model.getMember( ((AngleShape)shape), d => ((IAngleCrossSection)d).Iz ),
                Sw = model.getMember( ((AngleShape)shape), d => ((IAngleCrossSection)d).Sw ),
                Sz = model.getMember( ((AngleShape)shape), d => ((IAngleCrossSection)d).Sz ),
                rw = model.getMember( ((AngleShape)shape), d => ((IAngleCrossSection)d).rw ),
                rz = model.getMember( ((AngleShape)shape), d => ((IAngleCrossSection)d).rz ),
                area = model.getMember( ((AngleShape)shape), d => ((IAngleCrossSection)d).area )
            } : null;
        }
        /// <summary>
        /// Read from the shape on each access, not cached.
        /// </summary>
        public string type
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return shape.type;
            }
        }
        public symmetry symmetry
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return shape.symmetry;
            }
        }
        /// <summary>
        /// The shape's isSquare is a pair, and this returns only its second flag. That is the same
        /// flag thickness uses to choose between the rectangular sections and the round pipe.
        /// </summary>
        public bool isSquare
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                (bool _, bool yIsSquare) = shape.isSquare;
                return yIsSquare;
            }
        }
        public bool loadedAboutXXAxis
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return shape.loadedAboutXXAxis;
            }
        }
        /// <summary>
        /// Exposes the shape's turnIsUpSideDown flag under a different name.
        /// </summary>
        public bool isUpsideDown
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return shape.turnIsUpSideDown;
            }
        }
        /// <summary>
        /// Only a TBeamShape whose isFull is true yields its b. Any other shape, including a T-beam
        /// that is not full, gives null.
        /// </summary>
        public double? full_flange_width_bf
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return shape is TBeamShape && ((TBeamShape)shape).isFull ? ((TBeamShape)shape).b : null;
            }
        }
        /// <summary>
        /// The T-beam test runs first, then the I-beam test, and any other shape gives null.
        /// </summary>
        public double? b
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return shape is TBeamShape ? ((TBeamShape)shape).b : shape is IBeamShape ? ((IBeamShape)shape).b : null;
            }
        }
        /// <summary>
        /// Returns shape.h when the first isSquare flag is set, otherwise null. depth and h use the
        /// same rule, so all three return the same value for a given shape.
        /// </summary>
        public double? outer_diameter
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                (bool xIsSquare, bool _) = shape.isSquare;
                return xIsSquare ? shape.h : null;
            }
        }
        /// <summary>
        /// Same rule and result as outer_diameter.
        /// </summary>
        public double? depth
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                (bool xIsSquare, bool _) = shape.isSquare;
                return xIsSquare ? shape.h : null;
            }
        }
        /// <summary>
        /// Same rule and result as outer_diameter.
        /// </summary>
        public double? h
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                (bool xIsSquare, bool _) = shape.isSquare;
                return xIsSquare ? shape.h : null;
            }
        }
        /// <summary>
        /// T-beam and I-beam shapes take the flange thickness from the shape. Every other shape
        /// reads the model's c_channel tf, so the result is not null just because the shape type
        /// differs.
        /// </summary>
        public double? flange_thickness_tf
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return shape is TBeamShape ? ((TBeamShape)shape).tf : shape is IBeamShape ? ((IBeamShape)shape).tf : model.c_channel.tf;
            }
        }
        /// <summary>
        /// Same fallback as flange_thickness_tf: any shape that is not a T-beam or I-beam reads
        /// c_channel tw.
        /// </summary>
        public double? web_thickness_t_w
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return shape is TBeamShape ? ((TBeamShape)shape).tw : shape is IBeamShape ? ((IBeamShape)shape).tw : model.c_channel.tw;
            }
        }
        /// <summary>
        /// Chooses by both isSquare flags. If both are true, it returns rectangular_tube.t. If the
        /// second is true and the first false, it returns rectangular_solid.t. If the second is
        /// false, it returns round_pipe.t whatever the first flag is.
        /// </summary>
        public double? thickness
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                (bool xIsSquare, bool yIsSquare) = shape.isSquare;
                return yIsSquare ? xIsSquare ? model.rectangular_tube.t : model.rectangular_solid.t : model.round_pipe.t;
            }
        }
        /// <summary>
        /// Taken from the props result fetched in the constructor, so the value is fixed when the
        /// instance is created.
        /// </summary>
        public double centroid_x
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return props.centroid_x;
            }
        }
        public double centroid_y
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return props.centroid_y;
            }
        }
        /// <summary>
        /// Always reads the model's c_channel whatever the shape is: x0 comes from c_channel.y1,
        /// and shear_center_y0 below comes from c_channel.x1.
        /// </summary>
        public double? shear_center_x0
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return model.c_channel.y1;
            }
        }
        public double? shear_center_y0
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return model.c_channel.x1;
            }
        }
        /// <summary>
        /// Comes from props.rotation, not from the theta stored in angleProps.
        /// </summary>
        public double? theta
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return props.rotation;
            }
        }
        /// <summary>
        /// This and the following section values forward to the props result computed in the
        /// constructor with the shape's I1/I2 directions.
        /// </summary>
        public double inertia_xx
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return props.inertia_xx;
            }
        }
        public double inertia_yy
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return props.inertia_yy;
            }
        }
        public double area
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return props.area;
            }
        }
        public double? polar_radius_of_gyration
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return props.polar_radius_of_gyration;
            }
        }
        public double radius_of_gyration_yy
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return props.radius_of_gyration_yy;
            }
        }
        public double radius_of_gyration_xx
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return props.radius_of_gyration_xx;
            }
        }
        /// <summary>
        /// For angle shapes, useLips decides between the lipped and plain angle sections, and that
        /// section's rw is returned; other shapes give null. The value is read from the model on
        /// every call, not from angleProps.
        /// </summary>
        public double? radius_of_gyration_r_ww
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                if( !(shape is AngleShape) ) return null;
                IAngleCrossSection angleModel = ((AngleShape)shape).useLips ? model.lipped_angle : model.angle;
                return angleModel.rw;
            }
        }
        /// <summary>
        /// Same section choice as radius_of_gyration_r_ww, returning rz.
        /// </summary>
        public double? radius_of_gyration_r_zz
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                if( !(shape is AngleShape) ) return null;
                IAngleCrossSection angleModel = ((AngleShape)shape).useLips ? model.lipped_angle : model.angle;
                return angleModel.rz;
            }
        }
        public double elastic_section_modulus_xx
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return props.elastic_section_modulus_xx;
            }
        }
        public double plastic_neutral_axis_xx
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return props.plastic_neutral_axis_xx;
            }
        }
        public double elastic_section_modulus_yy
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return props.elastic_section_modulus_yy;
            }
        }
        /// <summary>
        /// Same lipped or plain angle choice, returning Sw; non-angle shapes give null.
        /// </summary>
        public double? elastic_section_modulus_S
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                if( !(shape is AngleShape) ) return null;
                IAngleCrossSection angleModel = ((AngleShape)shape).useLips ? model.lipped_angle : model.angle;
                return angleModel.Sw;
            }
        }
        public double plastic_section_modulus_xx
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return props.plastic_section_modulus_xx;
            }
        }
        public double plastic_section_modulus_yy
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return props.plastic_section_modulus_yy;
            }
        }
        /// <summary>
        /// Same lipped or plain angle choice, returning Sz; non-angle shapes give null.
        /// </summary>
        public double? plastic_section_modulus
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                if( !(shape is AngleShape) ) return null;
                IAngleCrossSection angleModel = ((AngleShape)shape).useLips ? model.lipped_angle : model.angle;
                return angleModel.Sz;
            }
        }
        public double? flexural_constant
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return props.flexural_constant;
            }
        }
        /// <summary>
        /// Forwarded from props.torsion_constant.
        /// </summary>
        public double? torsional_constant_J
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return props.torsion_constant;
            }
        }
        public double? warping_constant
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return props.warping_constant;
            }
        }
        /// <summary>
        /// Returns the model's i_beam only when the shape is an IBeamShape.
        /// </summary>
        public beamer.model.crosssection.IBeamCrossSection i_beam
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return shape is IBeamShape ? model.i_beam : null;
            }
        }
        /// <summary>
        /// Also depends on IBeamShape, so it is null for every other shape type.
        /// </summary>
        public beamer.model.crosssection.CChannelCrossSection c_channel
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return shape is IBeamShape ? model.c_channel : null;
            }
        }
        /// <summary>
        /// Also depends on IBeamShape, like c_channel.
        /// </summary>
        public beamer.model.crosssection.LippedCChannelCrossSection lipped_c_channel
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return shape is IBeamShape ? model.lipped_c_channel : null;
            }
        }
        /// <summary>
        /// Tested against the ITBeamShape interface, whereas the T-beam getters above test the
        /// TBeamShape class.
        /// </summary>
        public beamer.model.crosssection.TBeamCrossSection t_beam
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return shape is ITBeamShape ? model.t_beam : null;
            }
        }
        /// <summary>
        /// Returned for every AngleShape whatever its useLips setting. lipped_angle below follows
        /// the same rule.
        /// </summary>
        public beamer.model.crosssection.AngleCrossSection angle
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return shape is AngleShape ? model.angle : null;
            }
        }
        public beamer.model.crosssection.LippedAngleCrossSection lipped_angle
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return shape is AngleShape ? model.lipped_angle : null;
            }
        }
        /// <summary>
        /// Private, and returned only for SolidRoundShape, the same test round_solid uses.
        /// </summary>
        private beamer.model.crosssection.RoundPipeCrossSection round_pipe
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return shape is SolidRoundShape ? model.round_pipe : null;
            }
        }
        private beamer.model.crosssection.RoundSolidCrossSection round_solid
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return shape is SolidRoundShape ? model.round_solid : null;
            }
        }
        public beamer.model.crosssection.RectangularSolidCrossSection rectangular_solid
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return shape is SolidRectangularShape ? model.rectangular_solid : null;
            }
        }
        /// <summary>
        /// Returned only for RectangularTubeShape; other shapes give null.
        /// </summary>
        public beamer.model.crosssection.RectangularPipeCrossSection rectangular_pipe
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return shape is RectangularTubeShape ? model.rectangular_pipe : null;
            }
        }

        /// <summary>
        /// Along with the properties below, assigned once in the constructor, and part of the
        /// record's equality.
        /// </summary>
        private int degreesClockwise { [MethodImpl( MethodImplOptions.NoInlining )] get; }
        public ShapeInfo shape { [MethodImpl( MethodImplOptions.NoInlining )] get; }
        public CrossSectionModel model { [MethodImpl( MethodImplOptions.NoInlining )] get; }
        private computed_shape_property_results props { [MethodImpl( MethodImplOptions.NoInlining )] get; }
        private computed_layer_properties computed { [MethodImpl( MethodImplOptions.NoInlining )] get; }
        private computed_layer_area_properties areaProps { [MethodImpl( MethodImplOptions.NoInlining )] get; }
        private beamer.crosssection.plastic_results plastic { [MethodImpl( MethodImplOptions.NoInlining )] get; }
        /// <summary>
        /// Null for non-angle shapes; otherwise holds the eight values copied in the constructor.
        /// </summary>
        private angle_props? angleProps { [MethodImpl( MethodImplOptions.NoInlining )] get; }
    }
}
