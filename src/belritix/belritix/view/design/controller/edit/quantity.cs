namespace ixsavo.view.design.controller.edit
{
	/// <summary>What a value written to the design measures.</summary>
	enum quantity { distance, angle, area, area_moment, pressure, pressure_per_distance }
}
