using beamer.model.shape;

namespace ixsavo.model.calculation {
    internal record section_properties {
        public string type { get; init; }
        public symmetry symmetry { get; init; }
        public bool rotatedOnSide { get; init; }
        public bool loadedAboutMajorAxis { get; init; }
        public bool isSquare { get; init; }
        public bool isUpsideDown { get; init; }
        public bool isAngle { get; init; }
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
    }
}
