/*
 * Holds one cross-section's geometry, stiffness and strength properties in an immutable record,
 * and moves a subset of them to and from the geometry card. Reading `issue` wraps the record in
 * `section_values`, which turns each raw number into a value with default units. Any number that
 * is not positive comes back as null. Each `with...Value` method takes a typed card value,
 * converts it to a plain number in default units and returns a changed copy. A null input is
 * stored as 0, which `issue` then shows as null again. The single moment-of-inertia entry reads
 * and writes `Ix` or `Iy`, depending on `loadedAboutMajorAxis`.
 */
using beamer.model.shape;

namespace ixsavo.model.calculation {
    /// <summary>
    /// As a record with init-only properties, an instance never changes after construction; every
    /// edit goes through a `with` expression that copies all other properties unchanged.
    /// </summary>
    internal record section_properties {
        public string type { get; init; }
        public symmetry symmetry { get; init; }
        public bool rotatedOnSide { get; init; }
        public bool loadedAboutMajorAxis { get; init; }
        public bool isSquare { get; init; }
        public bool isUpsideDown { get; init; }
        public bool isAngle { get; init; }
        /// <summary>
        /// Zero here is how an unknown area is represented, since the card hides non-positive
        /// values and a cleared card field writes zero back.
        /// </summary>
        public double gross_area { get; init; }
        public double elastic_modulus_E { get; init; }
        public double? shear_modulus_G { get; init; }
        public double? minimum_tensile_strength_Fu { get; init; }
        public double? yield_stress_Fy { get; init; }
        public double inertia_Ix { get; init; }
        public double inertia_Iy { get; init; }
        public double? warping_constant_C_w { get; init; }
        public double elastic_section_modulus_Sx { get; init; }
        public double elastic_section_modulus_Sxc { get; init; }
        public double elastic_section_modulus_Sy { get; init; }
        public double? elastic_section_modulus_S { get; init; }
        public double? torsional_constant_J { get; init; }
        public double? distance_between_flange_centroids_h0 { get; init; }
        public double plastic_modulus_Zx { get; init; }
        public double plastic_modulus_Zy { get; init; }
        public double? plastic_modulus_Z { get; init; }
        public double? flexural_constant_H { get; init; }
        public double? polar_radius_of_gyration_r_0 { get; init; }
        public double radius_of_gyration_r_xx { get; init; }
        public double radius_of_gyration_r_yy { get; init; }
        public double? radius_of_gyration_r_ww { get; init; }
        public double? radius_of_gyration_r_zz { get; init; }
        public double? full_flange_width_bf { get; init; }
        public double? b { get; init; }
        public double? depth { get; init; }
        public double? outer_diameter_D { get; init; }
        public double? flange_thickness_tf { get; init; }
        public double? h { get; init; }
        public double? h_c { get; init; }
        public double? h_p { get; init; }
        public double? web_thickness_t_w { get; init; }
        public double? thickness { get; init; }
        public double? S_xc { get; init; }
        public double? S_xt { get; init; }
        public double? x0 { get; init; }
        public double? y0 { get; init; }
        public double? theta { get; init; }
        public (double, double)? flange_1 { get; init; }
        public (double, double)? flange_2 { get; init; }

        /// <summary>The properties as the geometry card shows them, with their units (none where the section has none).</summary>
        public section_values issue => new section_values(this);

        /// <summary>
        /// The primary-constructor parameter is captured by each getter, so every read recomputes
        /// its value from the record passed in, and nothing is cached.
        /// </summary>
        public class section_values(section_properties p)
        {
            /// <summary>
            /// Returns null for zero, negative or NaN input, so the card leaves those fields blank.
            /// For example, a gross area of 0 gives null, while 12.5 becomes a value in the default
            /// area unit. The unit defaults are rebuilt on every call.
            /// </summary>
            static ixtaro.numerics.value_with_units? si(double value, ixtaro.numerics.MeasurementType type) => value > 0 && !double.IsNaN(value)
                ? ixtaro.numerics.value_with_units.fromDouble(value, jalrofen.config.LightweightUserUnitsFacade.createDefaults().unitInfo(type)) : null;
            public ixtaro.numerics.value_with_units? area => si(p.gross_area, ixtaro.numerics.MeasurementType.area);
            /// <summary>
            /// Chooses `Ix` when the member is loaded about its major axis, otherwise `Iy`.
            /// `withMomentOfInertiaValue` makes the same choice, so a value typed here is read back
            /// from the same field.
            /// </summary>
            public ixtaro.numerics.value_with_units? moment_of_inertia => si(p.loadedAboutMajorAxis ? p.inertia_Ix : p.inertia_Iy, ixtaro.numerics.MeasurementType.inertia);
            public ixtaro.numerics.value_with_units? moment_of_inertia_x => si(p.inertia_Ix, ixtaro.numerics.MeasurementType.inertia);
            public ixtaro.numerics.value_with_units? moment_of_inertia_y => si(p.inertia_Iy, ixtaro.numerics.MeasurementType.inertia);
            public ixtaro.numerics.value_with_units? radius_of_gyration_x => si(p.radius_of_gyration_r_xx, ixtaro.numerics.MeasurementType.length);
            public ixtaro.numerics.value_with_units? radius_of_gyration_y => si(p.radius_of_gyration_r_yy, ixtaro.numerics.MeasurementType.length);
            /// <summary>
            /// Plastic and elastic section moduli are lengths cubed, which is why they use the
            /// volume measurement type.
            /// </summary>
            public ixtaro.numerics.value_with_units? plastic_modulus_z_x => si(p.plastic_modulus_Zx, ixtaro.numerics.MeasurementType.VOLUME);
            public ixtaro.numerics.value_with_units? plastic_modulus_z_y => si(p.plastic_modulus_Zy, ixtaro.numerics.MeasurementType.VOLUME);
            public ixtaro.numerics.value_with_units? elastic_modulus_s_x => si(p.elastic_section_modulus_Sx, ixtaro.numerics.MeasurementType.VOLUME);
            public ixtaro.numerics.value_with_units? elastic_modulus_s_y => si(p.elastic_section_modulus_Sy, ixtaro.numerics.MeasurementType.VOLUME);
        }

        // The properties with one of them typed on the geometry card (SI).
        static double si(ixtaro.numerics.value_with_units? value) => value?.ValueInDefaultUnits ?? 0;
        /// <summary>
        /// A null card value becomes 0 through `ValueInDefaultUnits ?? 0`, so clearing the field
        /// round-trips to a blank entry on the next read of `issue`.
        /// </summary>
        public section_properties withAreaValue(ixtaro.numerics.value_with_units? value) => this with { gross_area = si(value) };
        /// <summary>
        /// Writes the typed value into `Ix` when `loadedAboutMajorAxis` is true, otherwise into
        /// `Iy`, leaving the other inertia untouched.
        /// </summary>
        public section_properties withMomentOfInertiaValue(ixtaro.numerics.value_with_units? value) => loadedAboutMajorAxis ? this with { inertia_Ix = si(value) } : this with { inertia_Iy = si(value) };
        public section_properties withMomentOfInertiaXValue(ixtaro.numerics.value_with_units? value) => this with { inertia_Ix = si(value) };
        public section_properties withMomentOfInertiaYValue(ixtaro.numerics.value_with_units? value) => this with { inertia_Iy = si(value) };
        public section_properties withRadiusOfGyrationXValue(ixtaro.numerics.value_with_units? value) => this with { radius_of_gyration_r_xx = si(value) };
        public section_properties withRadiusOfGyrationYValue(ixtaro.numerics.value_with_units? value) => this with { radius_of_gyration_r_yy = si(value) };
        public section_properties withPlasticModulusZxValue(ixtaro.numerics.value_with_units? value) => this with { plastic_modulus_Zx = si(value) };
        public section_properties withPlasticModulusZyValue(ixtaro.numerics.value_with_units? value) => this with { plastic_modulus_Zy = si(value) };
        public section_properties withElasticModulusSxValue(ixtaro.numerics.value_with_units? value) => this with { elastic_section_modulus_Sx = si(value) };
        public section_properties withElasticModulusSyValue(ixtaro.numerics.value_with_units? value) => this with { elastic_section_modulus_Sy = si(value) };
    }
}
