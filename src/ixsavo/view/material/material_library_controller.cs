/*
 * Lists the material records of MaterialInfoDatabase, narrowed to one category and a free-text
 * search, and highlights the material the design currently uses. setFilter stores the category and
 * search text and rebuilds with the scroll reset to the top. receiveProps stores the selected
 * material id and rebuilds without resetting the scroll. Each rebuild turns the matching records
 * into rows through rowOf, sets them, then selects and scrolls to the selected material's row.
 */
using ixsavo.model.config;
using ixsavo.model.design.material;
using ixsavo.view.config;
using ixsavo.view.controller;
using ixsavo.view.design;

using cavorite;

using jalrofen;
using jalrofen.drawing;
using jalrofen.ios.view;
using jalrofen.view;
using jalrofen.view.dialogs;

using aldador;
using limitstate.design;
using ixsavo.model.design;
using ixsavo.model.design.calculations;
using ixsavo.model.design.loads;
using ixsavo.model.solver;

using UIKit;
using jalrofen.ios;
using System.Linq;
using beamer.material;
using beamer.model.material;

namespace ixsavo.view.material
{
	class MaterialListView
		: PortableListView< ( string designName, string splitPath, string designTrackingID, string fileName ), material_list_view_row >
	{
		public jalrofen.drawing.color headerBackgroundColor { private get; set; }

		public MaterialLibraryController controller { private get; set; }

		public material_activity_context context { private get; set; }

		public jalrofen.app.user_context userContext { private get; set; }

		material_category_filter categoryFilter;
		string searchString;
		string selectedMaterialId;

		public override void create()
		{
			base.create();
			RowCreated = (list, category) => new PortableCellView();
			// A cell's text joins label, species and grade with " · " and leaves out empty parts,
			// so a record with no grade shows only two parts.
			RowStyled = (list, cell, row, i) => cell.Text = string.Join(" · ", new[] { row.label, row.speciesLabel, row.gradeLabel }.Where(text => !string.IsNullOrEmpty(text)));
		}

		public override void wireEvents()
		{
			base.wireEvents();
		}

		public override void unwireEvents()
		{
			base.unwireEvents();
		}

		public void receiveProps( (string collection, string designId) designId, string materialId )
		{
			selectedMaterialId = materialId;
			updateView(false);
		}

		/// <summary>The category of a record: the timber tables mark wood, the steel tables their corrosion class.</summary>
		public static material_category_filter categoryOf(material_db_record record) =>
			record.category == "wood" ? material_category_filter.wood
			: record.category == "Non-Corrodable" ? material_category_filter.steel
			: material_category_filter.other;

		/// <summary>
		/// The grade label falls back to the grade code when there is no grade name; isADefault is
		/// true only for the A36 record itself.
		/// </summary>
		static material_list_view_row rowOf(material_db_record record) => new material_list_view_row
		{
			record = record,
			label = record.name,
			categoryKey = categoryOf(record).ToString(),
			categoryLabel = record.country,
			speciesLabel = string.Join(" ", new[] { record.standardCode, record.standardName }.Where(text => !string.IsNullOrEmpty(text))),
			gradeLabel = string.IsNullOrEmpty(record.gradeName) ? record.gradeCode : record.gradeName,
			isADefault = record == MaterialInfoDatabase.A36,
		};

		/// <summary>Lists the materials of the category whose labels hold every word of the search.</summary>
		public void updateView( bool resetScroll )
		{
			// Splitting on spaces drops empty pieces, so an empty or blank search gives no words
			// and every record of the category passes the All test below.
			var words = (searchString ?? "").Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
			// A row stays when each word occurs, ignoring case, in at least one of its four
			// labels. Searching "oak 2" keeps a row whose label holds "Oak" and whose grade holds
			// "2".
			setRows(default, MaterialInfoDatabase.data
				.Where(record => categoryOf(record) == categoryFilter)
				.Select(rowOf)
				.Where(row => words.All(word => new[] { row.label, row.categoryLabel, row.speciesLabel, row.gradeLabel }
					.Any(text => text != null && text.Contains(word, System.StringComparison.OrdinalIgnoreCase)))));
			if (resetScroll) ScrollToTop();
			scrollToModelRow();
		}

		/// <summary>Selects the design's material in the list and scrolls to it.</summary>
		public void scrollToModelRow()
		{
			// Matches on the record's designation; with no match, the current selection and scroll
			// stay as they are.
			var index = System.Array.FindIndex(Rows, row => row.record.designation == selectedMaterialId);
			if (index < 0) return;
			for (var i = 0; i < Cells.Length; i++) Cells[i].setSelected(i == index);
			// Scrolls to the row's index times RowHeight, so row 5 with a height of 44 goes to
			// offset 220.
			nativeView?.SetContentOffset(new jalrofen.vectors.Vector(0, index * RowHeight), false, false);
		}

		public void setFilter( material_category_filter categoryFilter, string rawSearchString )
		{
			this.categoryFilter = categoryFilter;
			this.searchString = rawSearchString;
			updateView(true);
		}


		public MaterialListView()
		{
		}
	}
}
