#define tvuibutton
using System;
using ixtaro.numerics;
using jalrofen.drawing;
using jalrofen.config;
using ixtaro.drawing;
using jalrofen.vectors;
using static System.Math;
using static ixsavo.view.beam.RangeLine;
using beamer.model.design;
using beamer.common.render;
using ixtaro.model;
using beamer.common.results;
using beamer.model;
using beamer.common.ux;
using ixsavo.model.common;
using ixsavo.model.support.results;
using ixsavo.model.design.cross_section;
using ixtaro.drawing.structuredtext;
using testable;
using ixsavo.model.design.cross_section.null_cross_section;
using jalrofen.profiling;
using static ixsavo.view.beam.LengthLabelLayoutView;

namespace ixsavo.view.beam {
	/// <summary>
	/// Stacks labels on lines so that no two labels on the same line overlap horizontally.
	/// </summary>
	internal class LabelLayout : LineLayout {
		readonly double ExpectedLabelHeight = 15;

		/// <summary>
		/// Each label's range is widened by half of this on each side: 3.75 per side, or 7.5 in
		/// all.
		/// </summary>
		double SpacingBetweenLabels => ExpectedLabelHeight / 2;

		public LabelLayout(int numberOfLines) : base(numberOfLines) {
		}

		/// <summary>Two lines of labels.</summary>
		public LabelLayout() : this(2) {
		}

		/// <summary>How much of a label's measured size it takes on its line.</summary>
		public double widthRatio = 1, heightRatio = 1;
		/// <summary>Whether further lines stack upwards from the baseline (labels over the beam) rather than downwards.</summary>
		public bool doesMirrorXTransform;
		/// <summary>Whether a load at the given angle (degrees) has its labels placed as its own transform gives them.</summary>
		public Func<double, bool> placementIsGivenTransform;
		/// <summary>The screen y of the first line, and the labels placed since the layout was last cleared.</summary>
		public double baseline;
		public readonly System.Collections.Generic.List<Label> placed = new System.Collections.Generic.List<Label>();

		static readonly Font labelFont = new Font("Helvetica", 11);

		public void clear() {
			reset();
			placed.Clear();
		}

		public void layout(params IBindableLabelController[] controllers) {
			// Every controller is placed with the first line at baseline.
			foreach (var controller in controllers) layout(controller, baseline);
		}

		public void layout(IBindableLabelController midThruLabelController, IBindableLabelController midYOrxLabelController) =>
			layout(new[] { midThruLabelController, midYOrxLabelController });

		/// <summary>Puts the controller's label on the best free line at its anchor's x, the first line at y; hides it when no line has room.</summary>
		public void layout(IBindableLabelController controller, double y) {
			var label = controller.Label;
			var bindable = controller as BindableLabelController;
			var text = bindable?.text ?? "";
			var size = Font.measureStringToSize(text, labelFont);
			size = new Vector(size.x * widthRatio, size.y * heightRatio);
			var x = bindable?.anchor.x ?? 0;
			// For example, x = 100 and a text width of 40 reserve 76.25 to 123.75.
			layoutOnBestLine(out var line, new Range(x - size.x / 2 - SpacingBetweenLabels / 2, x + size.x / 2 + SpacingBetweenLabels / 2));
			// Labels with empty text are hidden, as are labels for which no line has room.
			label.isVisible = text.Length > 0 && line >= 0;
			if (!label.isVisible) return;
			// Each further line is at least 15 away from the previous one. Mirrored layouts stack
			// upwards, using negative offsets.
			var dy = (doesMirrorXTransform ? -1 : 1) * line * Math.Max(size.y, ExpectedLabelHeight);
			// When mirrored, the vertical anchor is 1 so the label rests on y instead of hanging
			// from it.
			label.nextState.labelRenderInfo = new label_render_info(new label_settings { Font = labelFont }, StructuredText.plain(text), new Vector(x, y + dy), (0.5, doesMirrorXTransform ? 1 : 0));
			placed.Add(label);
		}
	}
}
