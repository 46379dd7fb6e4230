using hydrogen;
using hydrogen.platform;
namespace beamer.model.db {


	//this allows us to reduce the number of bytes we send down the wire.
	internal enum shape_property_key : int {
		/// <summary>
		/// The int value of each key is what goes down the wire. Renumbering or reusing a value
		/// changes what sent data means. Each value from 0 to 136 is used once, so a new key should
		/// take 137. standard is 0, which makes it the enum's default.
		/// </summary>
		standard                       = 0 , // text
		uuid                           = 1 , // uuid
		flags                          = 2 , // slash separate set of flags:: HSS | Angle | Shape | Pipe | W | M | S | C | MC | L | T | WT | MT | ST
		designation_si                 = 3 , // text
		designation_si_alt             = 4 , // text
		designation_nominal            = 5 , // text
		designation_fps                = 6 , // text
		designation_fps_alt            = 7 , // text
		material                       = 8 , // text
		/// <summary>
		/// tag, type and formed are listed out of numeric order (11, 10, 9). Only the value
		/// identifies a key, so the listing order can change but the numbers can't.
		/// </summary>
		tag                            = 11, // text
		type                           = 10, // hss_round |  hss_shape | Shape, Angle, Tee, Rod, Round, Calculated |  other smaller sets
		formed                         = 9 , // Formed|
		T_F                            = 12, // : centerline   flange  fillet radius between web and flanges.
		weight                         = 13, // (kg/m)
		area                           = 14, // mm²
		depth                          = 15, // mm
		depth_detailing_value          = 16, // floating point mm
		/// <summary>
		/// 27 is out of sequence here. web_thickness_detailing_value below takes 28, and 17 and 22
		/// appear further down.
		/// </summary>
		depth_between_fillets          = 27, // AKA name="d_between_fillets" mm
		width                          = 18, // mm
		flange_width                   = 19, // mm
		flange_width_detailing_value   = 20, // floating point mm
		flange_slope                   = 21, // %
		/// <summary>
		/// 17 is placed here rather than after depth_detailing_value (16). Moving the line is
		/// harmless, but changing the number is not.
		/// </summary>
		flat_wall_depth                = 17, // flat depth of rectangular HSS (mm)
		flat_wall_width                = 22, // flat width of rectangular HSS (mm)
		inner_diameter                 = 23, //  (mm)
		flange_thickness               = 24, // mm
		flange_thickness_detailing_value = 25, // floating point mm
		web_thickness                  = 26, // mm
		web_thickness_detailing_value  = 28, // floating point mm
		web_thickness_half_detailing_value = 29, // floating point mm
		thickness                      = 30, // floating point mm
		wall_thickness_nominal         = 31, // floating point mm
		wall_thickness_design          = 32, // floating point mm
		/// <summary>
		/// A value of 0 is valid here, so readers must not treat 0 as missing.
		/// </summary>
		lip_length                     = 33, // length of the stiffening lip on flanges. may be 0.  Only C and MC have these.
		root_radius                    = 34, //  mm
		toe_radius                     = 35, //  mm
		inner_corner_radius            = 36, //  mm
		outer_corner_radius            = 37, //  mm
		elastic_section_modulus        = 38, //  floating point mm
		radius_of_gyration             = 39, //  floating point mm
		centroid_xy                    = 40, //  floating point mm
		/// <summary>
		/// inertia_xx and inertia_yy are noted as calculated values. This enum only names the key
		/// they travel under.
		/// </summary>
		inertia_xx                     = 41, // automatically calculated
		inertia_xy                     = 42, // floating point mm^4
		plastic_section_modulus_xx     = 43,
		elastic_section_modulus_xx     = 44, //  floating point mm
		radius_of_gyration_xx          = 45, //  floating point mm
		centroid_x                     = 46, //  mm
		inertia_yy                     = 47, // automatically calculated. 
		plastic_section_modulus_yy     = 48, //  floating point mm
		elastic_section_modulus_yy     = 49, //  floating point mm
		radius_of_gyration_yy          = 50, //  floating point mm
		centroid_y                     = 51, //  mm
		inertia_zz                     = 52, // floating point mm^4
		elastic_section_modulus_zz     = 53, //  floating point mm
		radius_of_gyration_zz          = 54, //  floating point mm
		inertia_ww                     = 55, // floating point mm^4
		elastic_section_modulus_ww     = 56, //  floating point mm
		radius_of_gyration_ww          = 57, //  floating point mm
		shear_area                     = 58, // floating point mm^4
		shear_center_distance          = 59, // aka xo.  floating point mm^4
		eo                             = 60, // floating point mm
		torsional_moment_of_inertia    = 61, // floating point mm^4
		torsional_constant             = 62,
		warping_constant               = 63, // floating point mm^6 
		Wno                            = 64, // floating point mm
		warping_statical_moment        = 65, // floating point mm^3
		Sw2                            = 66, // floating point mm^3
		Sw3                            = 67, // floating point mm^3
		perimeter                      = 68, // mm
		perimeter_minus_flange         = 69, // mm perimeter minus edge of top flange. With flange corners. Width, Depth 
		painting_surface_per_unit_weight = 70, // m^2/ tonnes 
		tan_angle                      = 71, // floating point mm
		xp                             = 72, // xp mm
		yp                             = 73, // yp mm
		kdes                           = 74, // K (use for design calcs)	Sharing / non-sharing element  k ( ) N/A for EN
		kdet                           = 75, // K (use for deflection calcs)	non-sharing element  k ( ) N/A for EN
		k1                             = 76, // K1	sharing element  k 1 ( ) N/A for EN
		slenderness_ratio              = 77, // Q Q shall not exceed EN 1993-1-2 AnnexB table B3to EN 1993-1-3, table 3.22  When Q< 1.00, no reductions in strength for local buckling required in accordance with AISI S100 E7 and AISI S100 F7.
		b_t                            = 78, // (b / t)	Length / thickness	Recommend that this not exceed 500.
		b_tdes                         = 79, // (b / t) des	Length / thickness
		h_tw                           = 80, // (h/t w )	Length / thickness	For Stiffened Elements w/o intermediate stiffeners	EN 1993-1-1 limits c / t ≤ [42 ε + 0.67] & ≤ 62 ε [1 - ψ ] √(-ψ)  (Type 1)	 EN1993-1-5, Section 2.1 limits c / t to Class 2 of Tabl 5.2 for cross-sectio of 20 e <= c/t \<= 27.55*e  (Type 2)
		h_tdes                         = 81, // (w/ t) des	Length / thickness
		D_t                            = 82, // (D/t) t/D 
		Qf                             = 83, // Q f	Flange	Qf Qf 
		Qw                             = 84, // Q w	Web	Qw Qw 
		polar_radius_of_gyration       = 85, // floating point mm
		flexural_constant              = 86, // floating point mm^-1
		Qs                             = 87, // unitless
		zA                             = 88, // floating point mm^3
		zB                             = 89, // floating point mm^3
		zC                             = 90, // same as in SteelTables. floating point mm^3
		wA                             = 91, // floating point mm²
		wB                             = 92, // floating point mm²
		wC                             = 93, // floating point mm²
		SwA                            = 94, // floating point mm^3
		SwB                            = 95, // floating point mm^3
		SwC                            = 96, // floating point mm^3
		SzA                            = 97, // floating point mm^4
		SzB                            = 98, // floating point mm^4
		SzC                            = 99, // same as in SteelTables. floating point mm^4
		effective_radius_of_gyration   = 100, // floating point mm
		ho                             = 101, // radius of gyration of cross-section about the shear center mm
		ys                             = 102, // Distance from the shear center to the centroid along the y-axis mm
		nominal_metric_thread          = 103, // mm
		allowable_edge_distance_min    = 104, // mm
		allowable_edge_distance_max    = 105, // mm
		inner_hole_workable_gage       = 106, // mm
		outer_inner_hole_bolt_spacing  = 107, // mm
		length_of_stiff_bearing        = 108, // lp mm

		//tables
		_compression_strength_L_0  = 109, // zero (in²) kips
		/// <summary>
		/// From here the table entries use imperial units (kips, ft, in², ksi), unlike the
		/// millimetre properties above.
		/// </summary>
		_compression_strength_L_10 = 110, // 10 (in²) kips
		_compression_strength_L_20 = 111, // 20 (in²) kips
		_compression_strength_L_40 = 112, // 40 (in²) kips
		/// <summary>
		/// The 5 length takes 113, after 40 (112), so value order doesn't follow length order.
		/// Don't infer the length from the position.
		/// </summary>
		_compression_strength_L_5  = 113, // 5 (in²) kips

		_compression_strength_xx_L_10 = 114, // xx 10 (in²) kips
		_compression_strength_xx_L_20 = 115, // xx 20 (in²) kips
		_compression_strength_xx_L_40 = 116, // xx 40 (in²) kips

		_compression_strength_yy_L_10 = 117, // yy 10 (in²) kips
		_compression_strength_yy_L_20 = 118, // yy 20 (in²) kips
		/// <summary>
		/// The yy series ends at 28 while the xx series ends at 40, so the two axes don't share
		/// length steps.
		/// </summary>
		_compression_strength_yy_L_28 = 119, // yy 28 (in²) kips

		/// <summary>
		/// These lengths are in feet, not the millimetres used by the geometric keys.
		/// </summary>
		_elastic_length = 120, // elastic length (ft)
		_plastic_length = 121, // plastic length (ft)

		_elastic_flexure_strength = 122, // elastic ft-kips
		_plastic_flexure_strength = 123, // plastic ft-kips
		_flexure_strength = 124, // xx ft-kips

		_max_uniform_load_5ft = 125, // 5 ft units: kips
		_max_uniform_load_10ft = 126, // uniform load (kips) 10 ft units: kips
		_max_uniform_load_15ft = 127, // 15 ft units: kips
		_max_uniform_load_20ft = 128, // 20 ft units: kips
		_max_uniform_load_40ft = 129, // 40 ft units: kips
		_max_uniform_load_70ft = 130, // 70 ft units: kips

		_flexure_strength_xx = 131, // ϕMn xx/Ω Mn xx units: ft-kips
		_flexure_strength_yy = 132, // ϕMn yy/Ω Mn yy

		/// <summary>
		/// This holds Cb at a single unbraced length of 15 ft, not a table across lengths.
		/// </summary>
		_uniform_load_constant = 133, // Cb Lb= 15 ft

		_shear_strength = 134, // ϕVn/Ω Vn units: kips
		_tension_rupture_strength = 135, // ultimate tensile strength (ksi)
		_tension_yield_strength = 136, // tensile yield strength (ksi)
	}
}
