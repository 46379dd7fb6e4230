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
		private jalrofen.app.number_display_formatting _notation;
		private jalrofen.config.LightweightUserUnitsFacade _units;
		public jalrofen.app.user_context userContext { set { this._userContext = value; } }
		public ixsavo.view.design.controller.BeamDesignViewController designViewController { set { this._designViewController = value; } }
		public System.ValueTuple<string, ixsavo.model.design.BeamAnalysisModel, global::frame.model.file.FrameViewModel> activityModel { set { } }
		ixsavo.model.design.BeamAnalysisFile modelDesign { get { return null; } }
		global::frame.model.file.FrameViewModel modelFrame { get { return null; } }
		public ixsavo.view.crosssections.create.CreateCrossSectionPanel maybeCreatePanel { get { return this._createPanel; } private set { this._createPanel = value; } }
		public override void create() { }
		public override void style() { }
		public override void wireEvents() { }
		public override void unwireEvents() { }
		public override void LayoutSubviews() { }
		void layoutSummaryView() { }
		void layoutCreatePanel() { }
		public override void onUpdateViewModel() { }
		public void receivePropsAndRefreshView(jalrofen.app.number_display_formatting notation, jalrofen.config.LightweightUserUnitsFacade units) { }
		public void receiveProps(System.String designationId, System.String renderHint) { }
		public void updateView() { }
		void showSummaryView(beamer.model.shape.ShapeInfo info) { }
		void hideSummaryView() { }
		void displayCreatePanel() { }
		void closeCreatePanel() { }
		public void displayPanelForCurrentSection() { }
		public CrossSectionsView() { }
		bool _displayingCreatePanel;
		private jalrofen.app.number_display_formatting notation { set { this._notation = value; } }
		private jalrofen.config.LightweightUserUnitsFacade units { set { this._units = value; } }
	}
}
