using jalrofen.drawing;
using jalrofen.vectors;

namespace ixsavo.view.beam.loads
{
	/// <summary>
	/// The load views' drawing parameters: the scale of their measures (they are given in points), the screen's
	/// pixel, the labels the user has them show, and the pen adjustments a label's dashed line is drawn with.
	/// </summary>
	static class load_view_parameters
	{
		public static Vector scale => new Vector(1, 1);
		/// <summary>Screen y grows down: measures up from the beam are taken as they are.</summary>
		public static double vertical_multiplier => 1;
		/// <summary>
		/// A scale below 1, or no platform or device, counts as 1: scale 2 gives 0.5, scale 3 about
		/// 0.333.
		/// </summary>
		public static double pixel_size => 1 / System.Math.Max(1.0, jalrofen.app.Platform.Current?.Device?.DeviceScreenScale ?? 1);
		/// <summary>
		/// 0.5 × 72 = 36 points; the moment width below is 18.
		/// </summary>
		public static double unscaledYAxisArrowHeight => 0.5 * 72;
		public static double unscaledMinMomentLoadWidth => 0.25 * 72;

		public static readonly load_label_setting load_position_label = new load_label_setting("x");
		public static readonly load_label_setting load_force_magnitude_label = new load_label_setting("P");
		/// <summary>
		/// Labels built with shown = false stay hidden until it is set, as is_requested reads shown
		/// alone.
		/// </summary>
		public static readonly load_label_setting load_force_xy_label = new load_label_setting("") { shown = false };
		public static readonly load_label_setting load_direction_indicators = new load_label_setting("") { shown = false };
		public static readonly load_label_setting load_fixed_is_a_pin_label = new load_label_setting("") { shown = false };
		public static readonly load_label_setting load_hinged_is_a_pin_label = new load_label_setting("") { shown = false };
		public static readonly load_label_setting load_rollered_is_a_clip_label = new load_label_setting("") { shown = false };
		/// <summary>
		/// The three w labels are separate settings, each shown or hidden on its own.
		/// </summary>
		public static readonly load_label_setting distributed_force_magnitude_label = new load_label_setting("w");
		public static readonly load_label_setting distributed_force_magnitude_position_label = new load_label_setting("w");
		public static readonly load_label_setting distributed_force_magnitude_symbol_label = new load_label_setting("w");
		public static readonly load_label_setting distributed_force_magnitudex_symbol_label = new load_label_setting("");

		public static bool is_requested(load_label_setting label) => label.shown;
		/// <summary>
		/// Both values are worked out before the call, unlike ?:; e.g. st_variant(true, 2, 5) gives
		/// 2.
		/// </summary>
		public static double st_variant(bool @if, double then, double otherwise) => @if ? then : otherwise;

		/// <summary>How the next dashed label line is drawn (set just before it is).</summary>
		public static double yAxisXOffset, yAxisYOffset;
		/// <summary>
		/// Shared by all load views: the next dashed line gets whatever was set last; until then
		/// this is null and line_join is miter.
		/// </summary>
		public static string dashedlineType;
		public static line_join line_join;

		public static class loads_pennames
		{
			public const string yaxis_dashed_and_skrimmable = "yaxis_dashed_and_skrimmable";
		}
	}

	/// <summary>The fonts the load labels are set in.</summary>
	static class load_label_fonts
	{
		public static Font KaTeX_Main => new Font("KaTeX_Main", 13);
		public static Font normal => new Font("Helvetica", 13);
	}

	/// <summary>A kind of label the load views can show (its symbol), and whether the user has it shown.</summary>
	class load_label_setting
	{
		public string text;
		public bool shown = true;
		public bool is_editable = true;
		/// <summary>The value the label last showed.</summary>
		public load_label_value value;
		public load_label_setting(string text) { this.text = text; }
	}

	struct load_label_value { public load_label_change change; }
	struct load_label_change { public double amount; }

	/// <summary>One load's state of a label: whether it also shows the way ahead of the load.</summary>
	class load_label_state
	{
		public bool show_forward;
	}

	enum label_render_type { readOnly, input }

	enum line_join { miter, round, none }
}
