using System;
using System.Linq;
using jalrofen.drawing;
using jalrofen.view;
using ixsavo.view.crosssections.summary;

namespace ixsavo.view.min.plot;

/// <summary>
/// A diagram's graph with the rows of its values under it (a results page): the graph paints at the
/// top, the rows (wg.property1..10) stack below it.
/// </summary>
internal class NiceVerticalGraphWidget : APortableView
{
	public PlotViewGroupHelper graph = new PlotViewGroupHelper();
	public readonly property_rows wg;

	public NiceVerticalGraphWidget() { wg = new property_rows(this); }

	public const double graphHeight = 180, rowHeight = 44;

	/// <summary>The graph's height and its rows'.</summary>
	public double idealHeight => graphHeight + wg.rows.Count(r => r != null) * rowHeight;

	public override void LayoutSubviews()
	{
		var y = graphHeight;
		foreach (var row in wg.rows.Where(r => r != null))
		{
			row.frame = new rectangle(0, y, width, rowHeight);
			y += rowHeight;
		}
	}

	public override void paint(IGraphics g) => graph.paint(g, new rectangle(8, 8, Math.Max(0, width - 16), graphHeight - 16));

	/// <summary>The rows of values, in the order they show.</summary>
	public class property_rows
	{
		readonly NiceVerticalGraphWidget widget;
		public readonly DetailsPropertyView[] rows = new DetailsPropertyView[10];
		public property_rows(NiceVerticalGraphWidget widget) { this.widget = widget; }

		void set(int i, DetailsPropertyView row)
		{
			rows[i] = row;
			widget.addSubview(row);
		}

		public DetailsPropertyView property1 { set => set(0, value); }
		public DetailsPropertyView property2 { set => set(1, value); }
		public DetailsPropertyView property3 { set => set(2, value); }
		public DetailsPropertyView property4 { set => set(3, value); }
		public DetailsPropertyView property5 { set => set(4, value); }
		public DetailsPropertyView property6 { set => set(5, value); }
		public DetailsPropertyView property7 { set => set(6, value); }
		public DetailsPropertyView property8 { set => set(7, value); }
		public DetailsPropertyView property9 { set => set(8, value); }
		public DetailsPropertyView property10 { set => set(9, value); }
	}
}
