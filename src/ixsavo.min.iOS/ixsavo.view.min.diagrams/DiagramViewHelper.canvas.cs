using System;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.view;
using ixsavo.view.min.plot;
using ixtaro.ixsavo.view.min.plot;

namespace ixsavo.view.min.diagrams
{
	/// <summary>
	/// The helper's side of a diagram view: its plot group, the colours of the themes, and the canvas the
	/// view draws it on.
	/// </summary>
	abstract partial class DiagramViewHelper
	{
		protected DiagramViewHelper()
		{
			group = new PlotViewGroupHelper();
			canvas = new DiagramCanvas(this);
		}

		readonly DiagramCanvas canvas;

		/// <summary>The canvas the view shows the diagram on; the programmatic one draws and takes the updates.</summary>
		public DiagramCanvas ixsavo_canvas => canvas;
		public DiagramCanvas ixsavo_programmatic_canvas => canvas;

		protected static string themeName => MainSettings.diagramTheme;

		protected static readonly color classicPrimary = new color(0x1f, 0x5f, 0xbf);
		protected static readonly GraphColors classicBendingStress = new GraphColors(new color(0x8f, 0x3f, 0xbf));
		protected static readonly color modernTensileForce = new color(0x2e, 0x8b, 0x57);
		protected static readonly color modernCompressiveForce = new color(0xcd, 0x5c, 0x2c);
		protected static readonly color modernDiagramWhite = color.white;
		protected const double mediumAlpha = 0.5;
		protected const double premiumLineWeightRatio = 1.5;

		/// <summary>The group back to its default look.</summary>
		protected void getDefaultStyle() => group.style();

		protected void selectClassicColors() => group.excessColorBase = color.black;

		protected void selectModernColors() => group.excessColorBase = new color(0xb2, 0x22, 0x22);

		/// <summary>
		/// A diagram drawn on a view: its caption on top, the group's curves under it, the check mark
		/// where the limit is reached.
		/// </summary>
		public class DiagramCanvas
		{
			readonly DiagramViewHelper helper;
			public DiagramCanvas(DiagramViewHelper helper) { this.helper = helper; }

			/// <summary>The view the canvas is drawn on; it is redrawn on each update.</summary>
			public IPortableView context;

			public bool interactiveReadOnlyMode;

			/// <summary>Where the plot area starts, from the left of the view.</summary>
			public double xMin { get; private set; } = 36;

			public void moveDividerTo(double x) => xMin = Math.Max(0, x);

			public void receiveProps(diagrams_update update)
			{
				helper.group.receiveProps(update.userUnits, update.notation, new diagram_props { nominalData = update[helper.resultsPageName] });
				helper.group.receiveProps(update.ruler);
				helper.receiveProps(update);
				context?.invalidate();
			}

			public void paint(IGraphics g, rectangle frame)
			{
				var settings = helper.group.defaultLineSettings with { displayResolution = frame.size };
				var captionHeight = Font.measureStringToSize(helper.caption, Font.Default).y * 1.2;
				PlotDrawing.renderCaptions(settings, g, helper.caption, helper.structuredCaption, true, frame.y + captionHeight, frame.x + xMin, frame.x + xMin + Font.measureStringToSize(helper.caption, Font.Default.scale(1.2)).x / 2, textRight: helper.subcaption);
				var plot = new rectangle(frame.x + xMin, frame.y + 2 * captionHeight, Math.Max(0, frame.width - xMin - 8), Math.Max(0, frame.height - 3 * captionHeight));
				helper.group.paint(g, plot);
				helper.maybeRenderCheckIcon(g, frame, helper.group.checkIconVisible);
			}
		}
	}
}
