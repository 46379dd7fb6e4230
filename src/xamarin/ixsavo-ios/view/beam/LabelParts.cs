using System;
using System.Threading;
using jalrofen.config;
using jalrofen.drawing;

namespace ixsavo.view.beam {
	internal partial class Label {
		/// <summary>Room kept around a label's text, in points.</summary>
		public const double BorderPad = 2;

		/// <summary>The value the label shows.</summary>
		public marker_model model;
		/// <summary>What the numpad shows for the label while it is typed: the number, its sign and its units.</summary>
		public decimal displayValue;
		public bool isNegative;
		public ixtaro.numerics.unit_info units;

		/// <summary>A timer that blinks the cursor, which the label drops when it stops being edited.</summary>
		Timer CursorDisplayToggleTimer;
	}

	internal partial class LabelViewState {
		/// <summary>What the selector picks from this state, or the fallback when the state has no style to pick it from.</summary>
		public double Hole<T>(double fallback, Func<T, double> pick) where T : LabelViewState =>
			labelRenderInfo.stylesheet.Font == null ? fallback : pick((T)this);

		public Font Hole<T>(double fallback, Func<T, Font> pick) where T : LabelViewState =>
			pick((T)this) ?? new Font("Helvetica", fallback > 0 ? fallback : 12);

		public Pen Hole<T>(double fallback, Func<T, Pen> pick) where T : LabelViewState =>
			labelRenderInfo.stylesheet.Font == null ? new Pen(color.black, fallback) : pick((T)this);

		/// <summary>The face of this state's style that the second selector picks.</summary>
		public StylesheetOrFont Hole<T>(Func<T, stylesheet> style, Func<stylesheet, Font> face) where T : LabelViewState =>
			new StylesheetType(face(style((T)this)));
	}

	internal static class PenCopies {
		/// <summary>A copy of the pen to change for a moment (the original stays as the style keeps it).</summary>
		public static object CopyAsUIKeep(this Pen pen) => pen with { };
	}
}
