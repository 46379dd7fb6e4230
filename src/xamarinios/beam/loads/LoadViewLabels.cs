using System;
using System.Collections.Generic;
using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common.render;
using ixsavo.view.beam;
using ixsavo.view.render;

namespace ixsavo.view.beam.loads
{
	/// <summary>The measures and label helpers the load and support views share.</summary>
	abstract partial class LoadView
	{
		/// <summary>
		/// An inch in meters, for use with pixels_per_meter.
		/// </summary>
		protected const double inch = 0.0254;
		/// <summary>Support and symbol sizes, in points (the inch at 72 points).</summary>
		protected const double Support_Width_Inches = 0.35 * 72, Support_Height_Inches = 0.2 * 72, Number_Symbol_Width_Inches = 0.15 * 72;
		/// <summary>
		/// 0.1 * 72 = 7.2 points, narrower than Support_Width_Inches (25.2).
		/// </summary>
		protected double support_width => 0.1 * 72;

		/// <summary>Where the load meets the beam, and the glyph's center (the same point).</summary>
		protected Vector location => currentState.location;
		protected Vector center => currentState.location;
		/// <summary>1 when the glyph stands under the beam (pushing up), -1 when it hangs above it.</summary>
		protected double sign => currentState.screenSign >= 0 ? 1 : -1;
		protected double angle => currentState.angle;
		/// <summary>The pen the glyph is stroked with, and the one its dashes (at an angle) are drawn with.</summary>
		protected Pen pen => cache____basePen ?? beamView.constantPen;
		/// <summary>
		/// One pen per view: a dash or offset set on it stays for the labels drawn after.
		/// </summary>
		protected readonly label_pen pen3 = new label_pen();
		/// <summary>Height of a roller's wheels, and the length a support is drawn at.</summary>
		protected double wheelHeight => beamView.pixels_per_meter * 0.2 * inch;
		/// <summary>
		/// Screen length in meters: 2 * 50 px at 1000 px/m gives 0.1.
		/// </summary>
		protected double display_length => 2 * beamViewscreenLoadHeight / beamView.pixels_per_meter;

		/// <summary>The labels waiting to be put at a support's first (outer) and second (inner) label row.</summary>
		protected readonly List<IBindableLabelController> firstOrderLabelHolders = new List<IBindableLabelController>(), secondOrderLabelHolders = new List<IBindableLabelController>();

		/// <summary>Puts the held labels on the row at y, in the given label layout.</summary>
		protected void addLabelsFromHolders(List<IBindableLabelController> holders, double y, IG graphicsFactory, LabelLayout stringLineLayout)
		{
			foreach (var holder in holders) stringLineLayout.layout(holder, y);
			// Cleared after layout, so each held label is placed once and the next pass starts
			// empty.
			holders.Clear();
		}

		/// <summary>The label of the load's magnitude.</summary>
		public BeamObjectLabelController magnitudeMarker => magnitudeLabelController;

		/// <summary>Whether the user has this kind of label hidden.</summary>
		protected bool is_unlabeled(load_label_setting label) => !label.shown;

		/// <summary>The labels drawn this pass, and those whose dashed line to the beam is drawn.</summary>
		protected readonly load_label_registry loads = new load_label_registry();

		/// <summary>Writes the settings' text in the box at location.</summary>
		protected void renderInRect(IG graphicsFactory, text_settings settings, Vector location, Vector size) => settings.renderStringIn(location, size, graphicsFactory.bitmap());

		/// <summary>
		/// The font is scaled by size over its own size: from 12 to 18 is a factor of 1.5.
		/// </summary>
		protected static text_settings font_settings(Font font, double size, color color) => new text_settings(font.scale(size / font.size), color);
	}

	/// <summary>The labels a load view drew in a pass, and those it drew a line to the beam for.</summary>
	class load_label_registry
	{
		/// <summary>
		/// These lists are only added to here; they grow with every label reported.
		/// </summary>
		public readonly List<IBindableLabelController> rendered = new List<IBindableLabelController>(), lined = new List<IBindableLabelController>();
		public void onLabelToBeRendered(IBindableLabelController label) => rendered.Add(label);
		public void onLoadLineBeingDrawn(IBindableLabelController label) => lined.Add(label);
	}

	/// <summary>A label line's pen: dashed or not, moved by the given offsets.</summary>
	record label_pen : Pen
	{
		/// <summary>
		/// true sets a 3-on, 2-off dash and replaces any custom dash_pattern; false clears it. A
		/// non-null dash_pattern also makes dashed true.
		/// </summary>
		public bool dashed { get => dash != null; set => dash = value ? new[] { 3.0, 2.0 } : null; }
		public double[] dash_pattern { get => dash; set => dash = value; }
		public double line_length;
		public double yAxisXOffset, yAxisYOffset;
		public string dashedlineType;
		public line_join line_join;
	}
}
