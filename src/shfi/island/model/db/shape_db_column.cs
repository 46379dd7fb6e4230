/*
 * Obsolete table of string column keys for shape records, where each constant's value is spelled
 * exactly like its name. The keys fall into groups with ca_, gb_ and au_ prefixes, and some
 * contain Greek letters or double underscores. Being const, the values are compiled into every
 * caller, so changing one takes effect only after dependent code is rebuilt.
 */
using hydrogen;
using hydrogen.platform;
namespace beamer.model.db {
	/// <summary>
	/// Obsolete makes the compiler warn at every use, while the constants remain available.
	/// </summary>
	[System.Obsolete]
	internal static class shape_db_column
	{
		/// <summary>
		/// The first seven keys share their names with members of shape_property_key in the same
		/// namespace, which stands for properties by integer instead of text.
		/// </summary>
		public const string uuid = "uuid";
		public const string standard = "standard";
		public const string type = "type";
		public const string tag = "tag";
		public const string material = "material";
		public const string painting_surface_per_unit_weight = "painting_surface_per_unit_weight";
		public const string T_F = "T_F"; //: centerline   flange  fillet radius between web and flanges.
		/// <summary>
		/// From here on, keys carry the ca_ prefix inside the stored string, so removing the prefix
		/// would change which column is matched.
		/// </summary>
		public const string ca_Use = "ca_Use";
		public const string ca_RO = "ca_RO";
		public const string ca_RI = "ca_RI";
		public const string ca_Rop = "ca_Rop";
		public const string ca_Ixy = "ca_Ixy";
		public const string ca_Dn_i = "ca_Dn_i";

		/// <summary>
		/// Sits among the ca_ keys but carries the gb_ prefix.
		/// </summary>
		public const string gb_per_tonne = "gb_per_tonne";
		//Common identifiers
		public const string ca_BetX = "ca_BetX";
		public const string ca_C = "ca_C";
		public const string ca_Crt = "ca_Crt";
		public const string ca_Slp = "ca_Slp";
		public const string ca_Wt_i = "ca_Wt_i";

		//Identifiers defined in Specification
		public const string ca_Avl = "ca_Avl";
		public const string ca_B1 = "ca_B1";
		public const string ca_B2 = "ca_B2";
		public const string ca_BT = "ca_BT";
		public const string ca_BT1 = "ca_BT1";
		public const string ca_BT2 = "ca_BT2";
		public const string ca_DT = "ca_DT";
		public const string ca_Grp = "ca_Grp";
		public const string ca_HW = "ca_HW";
		public const string ca_K1 = "ca_K1";
		public const string ca_Omeg = "ca_Omeg";
		public const string ca_Qf = "ca_Qf";
		public const string ca_Qw = "ca_Qw";
		public const string ca_Rmax = "ca_Rmax";
		public const string ca_Rxp = "ca_Rxp";
		public const string ca_Ryp = "ca_Ryp";
		public const string ca_Ry0 = "ca_Ry0";
		public const string ca_Ry8 = "ca_Ry8";
		public const string ca_Ry10 = "ca_Ry10";
		public const string ca_Ry12 = "ca_Ry12";
		public const string ca_Ry16 = "ca_Ry16";
		public const string ca_Ry20 = "ca_Ry20";
		public const string ca_Shp = "ca_Shp";
		public const string ca_Sx1 = "ca_Sx1";
		public const string ca_Sx2 = "ca_Sx2";
		public const string ca_T1 = "ca_T1";
		public const string ca_T2 = "ca_T2";
		public const string ca_Wn = "ca_Wn";
		public const string ca_Xo = "ca_Xo";
		public const string ca_Xop = "ca_Xop";
		public const string ca_Yo = "ca_Yo";
		public const string ca_Yop = "ca_Yop";
		public const string ca_Yt = "ca_Yt";

		//Dimensions identifiers
		public const string gb_ratio_for_local_buckling_d_t = "gb_ratio_for_local_buckling_d_t";
		public const string gb_ratio_for_local_buckling_cw_t = "gb_ratio_for_local_buckling_cw_t";
		/// <summary>
		/// The double underscore is part of the key, so gb__cf_t and gb_flange_cf_tf are separate
		/// keys.
		/// </summary>
		public const string gb__cf_t = "gb__cf_t";
		public const string gb_ratio_for_local_buckling_c_t = "gb_ratio_for_local_buckling_c_t";
		//Geometric axis identifiers
		public const string gb_equivalent_slenderness_coefficient_ϕ_a = "gb_equivalent_slenderness_coefficient_ϕ_a";
		/// <summary>
		/// Greek letters such as α, ϕ and ψ appear in both the name and the value, so lookups must
		/// match these exact Unicode characters.
		/// </summary>
		public const string gb_angle_axis_y_y_to_axis_u_u_Tanα = "gb_angle_axis_y_y_to_axis_u_u_Tanα";
		public const string gb_equivalent_slenderness_coefficient_min_ϕa = "gb_equivalent_slenderness_coefficient_min_ϕa";
		public const string gb_max_ϕa = "gb_max_ϕa";
		public const string gb_mono_symmetry_index_ψa = "gb_mono_symmetry_index_ψa";
		public const string gb_ratios_for_local_buckling_web_cw_tw = "gb_ratios_for_local_buckling_web_cw_tw";
		public const string gb_flange_cf_tf = "gb_flange_cf_tf";
		public const string gb_distance_e0 = "gb_distance_e0";
		public const string gb_dimensions_for_detailing_end_clearance_C = "gb_dimensions_for_detailing_end_clearance_C";
		public const string gb_notch_N = "gb_notch_N";
		public const string gb__n = "gb__n"; //Euclidean distance from x-axis to the most outer corner.
		public const string gb_buckling_parameter_U = "gb_buckling_parameter_U";
		public const string gb_torsional_index_X = "gb_torsional_index_X";
		public const string gb_flange_b_T = "gb_flange_b_T";
		public const string gb_elastic_modulus_axis_y_y_Flange = "gb_elastic_modulus_axis_y_y_Flange";
		public const string gb_elastic_modulus_axis_y_y_Toe = "gb_elastic_modulus_axis_y_y_Toe";
		public const string gb_elastic_modulus_axis_z_z_Toe = "gb_elastic_modulus_axis_z_z_Toe";
		/// <summary>
		/// Differs from gb_mono_symmetry_index_ψa only by the trailing a, so the two keys must be
		/// kept apart.
		/// </summary>
		public const string gb_mono_symmetry_index_ψ = "gb_mono_symmetry_index_ψ";

		/// <summary>
		/// The only key that carries the au_ prefix.
		/// </summary>
		public const string au_Alpha = "au_Alpha";
	}
}
