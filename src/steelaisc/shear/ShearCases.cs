namespace ixsavo.steelaisc.shear
{
	enum shear_cases
	{
		G2, G3_angles_and_tees, G4_rect_hss_and_doubly_and_singly_symmetric, G5_round_hss, G6_double_and_singly_symmetric_minor_axis
	}
}
