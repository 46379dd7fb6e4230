/*
 * Lists the two dash styles; None is zero and so is the default.
 */
namespace jalrofen.drawing {
	enum DashStyle
	{None, Dash
	}
}
