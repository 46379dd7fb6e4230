using jalrofen.vectors;

namespace ixsavo.view.beam {
	internal class LoadViewState {
		public Vector screenLoadOrigin = default;
		public Vector screenLoadOrigin2 = default;
		public Vector screenLoadTip = default;
		public Vector screenLoadTip2 = default;
		public double? horizontalScreenScaleOverride;

		public double screenScale; // stretch factor from magntudes into screenlength
		
		public double screenSign;
		/// <summary>
		/// Unlike screenSign, which starts at 0, the second sign starts at 1.
		/// </summary>
		public double screenSign2 = 1.0;
		public double screenMagnitudeAbs;
		public double screenMagnitude2Abs;

		public DistanceToBeam screenTouchDistanceToBeam;
		public double angle = 0;

		/// <summary>Where the load meets the beam on the screen; the screen box its glyph takes; a distributed load's screen length.</summary>
		public Vector location => screenLoadOrigin;
		public jalrofen.drawing.rectangle renderRectangle;
		/// <summary>
		/// Negative when the second origin is left of the first. For example, x from 50 to 150
		/// gives 100.
		/// </summary>
		public double length => screenLoadOrigin2.x - screenLoadOrigin.x;
		/// <summary>How the load's labels are drawn: as inputs while it is selected, as read-only text otherwise.</summary>
		public loads.label_render_type labelType;

		readonly System.Collections.Generic.Dictionary<loads.load_label_setting, loads.load_label_state> labelStates = new System.Collections.Generic.Dictionary<loads.load_label_setting, loads.load_label_state>();
		/// <summary>This load's state of the given label.</summary>
		public loads.load_label_state get(loads.load_label_setting label) => labelStates.TryGetValue(label, out var s) ? s : labelStates[label] = new loads.load_label_state();
	}
}
