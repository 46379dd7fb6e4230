/*
 * Extends a library list with two overlays. Picking a list item opens a shape summary over the
 * list, or to the right of the split when the view renders as a split view. The round "+" button
 * opens a panel of section templates that fills the view. The summary's select button reports the
 * shape, with the rotation its diagram currently shows, through shapeSelected; picking a template
 * closes the panel and reports its render hint through templateSelected. Notation and units arrive
 * through receivePropsAndRefreshView and are kept for each later summary, and create must run
 * before style and wireEvents, which use the summary and button it builds.
 */
using System;
using CoreAnimation;
using CoreGraphics;
using Foundation;
using beamer.crosssections;
using beamer.model.db;
using beamer.model.design;
using beamer.model.shapes;
using jalrofen.app;
using jalrofen.drawing;
using ixsavo.presenter.design.constants;
using ixsavo.view.components;
using ixsavo.view.design.controller;
using ixsavo.view.editdimensions;
using ixsavo.view.results;
using frame.model.file;

namespace ixsavo.view.crosssections
{
	class CrossSectionsView : ixsavo.view.crosssections.library.LibraryView
	{
		private jalrofen.app.user_context _userContext;
		private ixsavo.view.design.controller.BeamDesignViewController _designViewController;
		private ixsavo.view.crosssections.create.CreateCrossSectionPanel _createPanel;
		private jalrofen.view.RoundButtonUIViewEx maybeCreateSectionButton;
		public ixsavo.view.crosssections.summary.ShapeSummaryView summaryView;
		public System.Action<beamer.model.shape.ShapeInfo, System.Int32> shapeSelected;
		/// <summary>Called with the render hint of the section template picked in the New Section panel.</summary>
		public System.Action<string> templateSelected;
		private jalrofen.app.number_display_formatting _notation;
		private jalrofen.config.LightweightUserUnitsFacade _units;
		public jalrofen.app.user_context userContext { set { this._userContext = value; } }
		public ixsavo.view.design.controller.BeamDesignViewController designViewController { set { this._designViewController = value; } }
		System.ValueTuple<string, ixsavo.model.design.BeamAnalysisModel, global::frame.model.file.FrameViewModel> _activityModel;
		public System.ValueTuple<string, ixsavo.model.design.BeamAnalysisModel, global::frame.model.file.FrameViewModel> activityModel { get { return this._activityModel; } set { this._activityModel = value; } }
		/// <summary>
		/// Null when the model in the tuple's second slot is not a BeamAnalysisFile, since the as
		/// cast yields null rather than throwing.
		/// </summary>
		ixsavo.model.design.BeamAnalysisFile modelDesign { get { return this._activityModel.Item2 as ixsavo.model.design.BeamAnalysisFile; } }
		global::frame.model.file.FrameViewModel modelFrame { get { return this._activityModel.Item3; } }
		public ixsavo.view.crosssections.create.CreateCrossSectionPanel maybeCreatePanel { get { return this._createPanel; } private set { this._createPanel = value; } }
		public override void create()
		{
			base.create();
			summaryView = new ixsavo.view.crosssections.summary.ShapeSummaryView { hidden = true };
			maybeCreateSectionButton = new jalrofen.view.RoundButtonUIViewEx { caption = "+" };
			add(summaryView, maybeCreateSectionButton);
		}
		public override void style()
		{
			base.style();
			summaryView.userContext = _userContext;
			summaryView.style();
			maybeCreateSectionButton.style();
		}
		public override void wireEvents()
		{
			base.wireEvents();
			// Replaces any earlier handler, so each library pick opens the summary for that shape.
			ItemSelected = (library, shape) => showSummaryView(shape);
			summaryView.wireEvents();
			summaryView.toolbar.onGoBack = hideSummaryView;
			// Sends the diagram's rotation with the shape, so a shape turned in the summary is
			// reported turned; nothing is sent when no handler is set.
			summaryView.selectButton.onClick = _ => shapeSelected?.Invoke(summaryView.latestModel, summaryView.shapeSummaryDiagramView.rotation);
			maybeCreateSectionButton.onClick = _ => displayCreatePanel();
			maybeCreateSectionButton.wireEvents();
		}
		public override void unwireEvents()
		{
			base.unwireEvents();
			ItemSelected = null;
			summaryView.unwireEvents();
			summaryView.selectButton.onClick = null;
			maybeCreateSectionButton.onClick = null;
			maybeCreateSectionButton.unwireEvents();
			// The panel is built only on its first display, so it may still be null here.
			maybeCreatePanel?.unwireEvents();
		}
		public override void LayoutSubviews()
		{
			base.LayoutSubviews();
			// Keeps the 48 by 48 button 16 points in from the list's right and bottom edges: a
			// list frame ending at 400 across and 600 down puts the button at 336, 536.
			maybeCreateSectionButton.frame = new jalrofen.drawing.rectangle(listView.frame.right - 64, listView.frame.bottom - 64, 48, 48);
			layoutSummaryView();
			layoutCreatePanel();
		}
		/// <summary>The summary takes the right of a split view, else the whole view.</summary>
		void layoutSummaryView()
		{
			if (!showingSummaryView) return;
			// In a split view the summary starts at splitSize and takes the rest of the width, so
			// width 1000 with splitSize 400 gives x 400 and width 600; otherwise it covers the
			// whole view.
			summaryView.frame = renderingAsSplitView ? new jalrofen.drawing.rectangle(splitSize, 0, width - splitSize, height) : bounds;
			summaryView.BringToFront();
		}
		void layoutCreatePanel()
		{
			// Skipped while the panel is closed, which includes the time before it has been built.
			if (!_displayingCreatePanel) return;
			maybeCreatePanel.frame = bounds;
			maybeCreatePanel.BringToFront();
		}
		public override void onUpdateViewModel() { updateView(); }
		public void receivePropsAndRefreshView(jalrofen.app.number_display_formatting notation, jalrofen.config.LightweightUserUnitsFacade units)
		{
			this.notation = notation;
			this.units = units;
			listView.notation = notation;
			listView.units = units;
			updateView();
			// An open summary is refreshed too, so its numbers follow the new notation and units.
			if (showingSummaryView) summaryView.receivePropsAndRefreshView(notation, units, false);
		}
		/// <summary>Shows the design's section: the library shape of that designation when there is one.</summary>
		public void receiveProps(System.String designationId, System.String renderHint)
		{
			// The search runs on the designation, or on an empty string when it is null, and the
			// results are then filtered to an exact match; with no match nothing changes and any
			// open summary stays as it is.
			var shape = System.Array.Find(beamer.db.SectionSearchService.instance.search(designationId ?? ""), s => s.designationId == designationId);
			if (shape != null) showSummaryView(shape);
		}
		public void updateView() { _updateView(); }
		void showSummaryView(beamer.model.shape.ShapeInfo info)
		{
			showingSummaryView = true;
			summaryView.hidden = false;
			summaryView.receiveProps(info);
			// Uses the notation and units last stored by receivePropsAndRefreshView.
			summaryView.receivePropsAndRefreshView(_notation, _units, true);
			relayout();
		}
		void hideSummaryView()
		{
			showingSummaryView = false;
			summaryView.hidden = true;
			relayout();
		}
		void displayCreatePanel()
		{
			// The panel is built and added once, then kept and reused; its close callback hides
			// it.
			if (maybeCreatePanel == null) add(maybeCreatePanel = new ixsavo.view.crosssections.create.CreateCrossSectionPanel { onClose = closeCreatePanel });
			// Set again on every display; the panel is closed before the render hint is reported.
			maybeCreatePanel.list.ItemSelected = (category, renderHint) => { closeCreatePanel(); templateSelected?.Invoke(renderHint); };
			_displayingCreatePanel = true;
			maybeCreatePanel.hidden = false;
			// Paired with the unwireEvents in closeCreatePanel, so each display wires the panel
			// again.
			maybeCreatePanel.wireEvents();
			relayout();
		}
		void closeCreatePanel()
		{
			_displayingCreatePanel = false;
			maybeCreatePanel.hidden = true;
			maybeCreatePanel.unwireEvents();
		}
		/// <summary>A design whose section is not from the library opens the panel of section templates.</summary>
		public void displayPanelForCurrentSection() { displayCreatePanel(); }
		public CrossSectionsView() { }
		bool _displayingCreatePanel;
		private jalrofen.app.number_display_formatting notation { set { this._notation = value; } }
		private jalrofen.config.LightweightUserUnitsFacade units { set { this._units = value; } }
	}
}
