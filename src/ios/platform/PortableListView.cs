using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen.vectors;

namespace jalrofen.view
{
	/// <summary>A vertically scrolled list of rows of type T, grouped by category.</summary>
	class PortableListView<CATEGORY, T> : PortableVerticalScrollView
	{
		/// <summary>Makes a cell for a row of the category.</summary>
		public Func<PortableListView<CATEGORY, T>, CATEGORY, PortableCellView> RowCreated;
		/// <summary>Shows a row (at its index in the list) in a cell.</summary>
		public Action<PortableListView<CATEGORY, T>, PortableCellView, T, int> RowStyled;
		/// <summary>Called with a row when its cell is pressed.</summary>
		public Action<CATEGORY, T> ItemSelected;
		public double RowHeight = 64;

		(CATEGORY category, T row)[] rows = new (CATEGORY, T)[0];
		readonly List<PortableCellView> cells = new List<PortableCellView>();

		public T[] Rows => rows.Select(r => r.row).ToArray();
		/// <summary>The cells showing the rows (none until RowCreated is set).</summary>
		public PortableCellView[] Cells => cells.Take(rows.Length).ToArray();

		/// <summary>Shows the rows, category by category: each row in a cell, reusing the cells it made before.</summary>
		public void setRows(IEnumerable<(CATEGORY category, IEnumerable<T> rows)> categories)
		{
			rows = categories.SelectMany(c => c.rows.Select(row => (c.category, row))).ToArray();
			for (var i = 0; i < rows.Length; i++) {
				if (i == cells.Count) {
					if (RowCreated == null) break;
					var cell = RowCreated(this, rows[i].category);
					var own = cell.pressAction;
					cell.pressAction = c => { own?.Invoke(c); onCellPressed(c); };
					cells.Add(cell);
					addSubview(cell);
				} else {
					cells[i].recycle();
				}
				cells[i].hidden = false;
				RowStyled?.Invoke(this, cells[i], rows[i].row, i);
			}
			for (var i = System.Math.Min(rows.Length, cells.Count); i < cells.Count; i++) {
				cells[i].recycle();
				cells[i].hidden = true;
			}
			relayout();
		}

		public void setRows(CATEGORY category, IEnumerable<T> rows) => setRows(new[] { (category, rows) });

		void onCellPressed(PortableCellView cell)
		{
			var i = cells.IndexOf(cell);
			if (i < 0 || i >= rows.Length) return;
			foreach (var c in Cells) c.setSelected(c == cell);
			ItemSelected?.Invoke(rows[i].category, rows[i].row);
		}

		public void ScrollToTop() => nativeView?.SetContentOffset(Vector.zero, false, false);

		public override void LayoutSubviews()
		{
			for (var i = 0; i < Cells.Length; i++)
				cells[i].frame = new jalrofen.drawing.rectangle(0, i * RowHeight, width, RowHeight);
			contentSize = new Vector(width, rows.Length * RowHeight);
		}
	}
}
