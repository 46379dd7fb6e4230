/*
 * Line cap kinds; lc_flat shares lc_butt's value, so the two compare equal.
 */
namespace jalrofen.drawing {
	public enum line_caps { lc_butt, lc_round, lc_flat = lc_butt }
}
