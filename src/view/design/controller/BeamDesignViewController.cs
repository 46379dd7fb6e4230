/*
 * Coordinates the beam design screen. The controller owns a DesignViewModel and builds the undo
 * history, edit, calculation, view-model, input focus, equation range and results broadcast
 * controllers, then wires their callbacks together in the constructor. An accepted update from the
 * undo history persists the design and, when it is significant, starts a full computation. Results
 * come back through onFullResults to the results broadcast controller, and every model redraw also
 * calls onModelChange. Designs are opened through editStart, resume or viewRevisionStart, and each
 * of these loads the design, computes it and refreshes the side views, annotations and tape.
 * model.read and model.write run their action directly on the view model and do not take
 * modelReadWrite.
 */
using System.Threading.Tasks;
using System.Linq;
using beamer.common;
using CroppingRectPannerCommon;
using jalrofen.view;
using jalrofen.system;
using ixsavo.view.min.plot;
using ixsavo.view.design.plot;
using ixsavo.view.design.controller.view_left_elements;
using ixsavo.view.design.controller.tape;
using static Extensions.ListExtensions;
using static Extensions.Extensions;
using jalrofen.app;
using jalrofen.config;
using ixsavo.view.design.plot.ruler;
using ruler_numericority = ixsavo.view.design.plot.ruler.ruler_numericority;
using jalrofen.bridge;
using ixsavo.model.design.diagrams;
using ixsavo.view.design.controller.edit;
using ixsavo.view.design.controller.sag_rods;
using ixsavo.view.design.plot.thirststeelbar;
using ixsavo.view.design.plot.bottomruler;
using ixsavo.model.calculation;
using ixsavo.model.settings;
using ixsavo.model.settings.general;
using ixsavo.view.design.tape;
using ixsavo.view.design.logic;
using ixsavo.model.design;
using ixsavo.beam;
using ixsavo.module.integration.logic;
using ixsavo.calculation;
using ixsavo.limitcheck.module;
using ixsavo.limitchecks;
using ixsavo.view.plot.annotation;
using System;
using limit.checks.engine;
using ixsavo.limitchecks.report;
using ixsavo.view.design.model;
using beamer.common.render.controls;
using ixsavo.view.design.view;
using beamer.common.render;
using jalrofen.drawing;
using ixsavo.view.controllers;
using limit.checks.engine.report;
using ixsavo.model;
using jalrofen.system.concurrency;
using static limit.checks.engine.report.Utils;
using return_none = ixsavo.view.design.controller.Utils.monad_unit;
using table = jalrofen.app.table<string>;
using DesignGraphics = ixsavo.model.design.DesignGraphics;
using DiagramRangeInput = ixsavo.model.calculation.vertical_range;
using option_value = jalrofen.numeric.nested.option<double>;
using static beamer.common.InCompleteCases;
using static jalrofen.Prelude;
using ixsavo.view.design.controller.selection;
using aldador;
using ixsavo.view.design.controller.view_right_elements;
using beamapi.point;
using ixsavo.calculation.utils;
using static ixsavo.view.design.controller.utils;

namespace ixsavo.view.design.controller
{
	partial class BeamDesignViewController
	{
		private jalrofen.app.user_context _userContext;
		/// <summary>
		/// Each assignment reapplies the user's settings through takeUserSettings, so assigning the
		/// same context again still reruns it.
		/// </summary>
		public jalrofen.app.user_context userContext { get => _userContext; set { _userContext = value; takeUserSettings(); } }
		private bool _readOnlyMode;
		public bool readOnlyMode { set { _readOnlyMode = value; } }
		private bool _usingAbsoluteCoords;
		public bool usingAbsoluteCoords { set { _usingAbsoluteCoords = value; } }

		/// <summary>
		/// This is the view model every sub-controller works on; because it is readonly, the
		/// callbacks wired to it in the constructor stay on this one instance.
		/// </summary>
		public readonly DesignViewModel model = new DesignViewModel();
		/// <summary>
		/// DesignViewModelController.load takes the write side of this mutex while it swaps the
		/// design and collection.
		/// </summary>
		public readonly ReaderWriterMutex modelReadWrite = new ReaderWriterMutex();

		public RulerPseudoModel rulerModel;
		public RulerPseudoModel verticalRulerModel;

		private aldador.load_combination _selectedCombination;
		public aldador.load_combination selectedCombination
		{
			// Stores the combination in the view model and redraws, then propagates the visible
			// equation page index if that throttled action has been set, and finally refreshes the
			// annotation views.
			set
			{
				model.read(m =>
				{
					m.update_combination(value);
					m.triggerRedraw();
				});
				_throttledPropagateVisibleEquationPageIndex?.Invoke();
				refreshAnnotationViews();
			}
		}

		public ixsavo.view.beam.controller.BeamInteractionController beamInteractionController;
		public EquationsSelectedRangeController equationsSelectedRangeController;
		public UndoHistoryController undoHistoryController;
		private KeyHandlerController keyHandlerController;
		private ResultsBroadcastController resultsBroadcastController;
		public ixsavo.view.design.controller.edit.DesignEditController editController;
		public DesignViewModelController viewModelController;
		public CalculationController calculationController;
		public InputFocusController inputFocusController;
		public BeamExternalFileController externalFile;
		private bool sharedInputFocus;
		public Action invalidateScrollViewAndMessageViewCallback;
		public Action<beam_analysis_multi_case_results> onFullResults;
		private Action _throttledPropagateVisibleEquationPageIndex;
		/// <summary>
		/// These throttled actions are readonly and created once in the constructor, all with the
		/// same diagramThrottleDelay, so every caller shares these instances.
		/// </summary>
		public readonly ThrottledAction<PlotsBottomRulerViewModel> propagateRangeToResultsPanel;
		public readonly ThrottledAction<object> onDocumentReloaded;
		public readonly ThrottledAction<object> rightPanelMaterialAndCrossSectionReceiveProps;
		public readonly ThrottledAction<object> onDatabaseListsNeedRefresh;
		public readonly ThrottledAction<object> propagateToLoadsPanel;
		public readonly ThrottledAction<vertical_pointer_results?> propagateVerticalDiagramRulerToResultsPanel;
		public Action relayoutScrollView;
		public Action onRevisionStateChanged;
		public Action refreshAnnotationViews;
		public Action onTimestampUpdated;
		public Action showHideLeftRightButtons;
		public Action<string> displayResultsPage;
		/// <summary>Shows the materials in the screen's tool panel when it is open beside the design (false: it is not).</summary>
		public Func<bool> displayMaterialSelectPanel;
		public Action<BeamAnalysisModel, PersistedCrossSectionModel> onPersisted;
		public Action closeResultsPage;
		public Func<string, string, Task<dialog_message_response>> showErrorAlert;
		private number_display_formatting _notation;
		private LightweightUserUnitsFacade _userUnits;
		private bool _flipMoment;
		private bool _desktopLayout;
		public bool isNotPalette;

		private Action throttledPropagateVisibleEquationPageIndex { set { _throttledPropagateVisibleEquationPageIndex = value; } }
		private static int diagramThrottleDelay { get; }
		public bool displayResultsModules { get; }
		public report_formatting format { get; }
		public static bool isHorizontalPhoneWithRightEdgeNumpad { get; }
		public number_display_formatting notation { get => _notation; set { _notation = value; } }
		public LightweightUserUnitsFacade userUnits { get => _userUnits; set { _userUnits = value; } }
		public bool flipMoment { get => _flipMoment; set { _flipMoment = value; } }
		public bool displayShapeEditor { get; }
		public bool desktopLayout { set { _desktopLayout = value; } }
		public string designMethod { get; }
		public bool displaySafetyFactors { get; }
		public bool displayResistanceFactors { get; }

		// -------
		/// <summary>
		///  Beam Interaction Controller
		/// </summary>
		/// <param name="enableAddSupports"></param>
		/// <param name="enableEditBeamLength"></param>
		public BeamDesignViewController(
			bool enableAddSupports = true,
			bool enableEditBeamLength = true,
			InputFocusController focusController = null,
			bool? enablePlusButtonOverride = null,
			bool isNotPalette = true)
		{
			// The undo history is built first because the commit callback and the accepted-update
			// handler below both go through it; it receives onHistoryResumed as its onResume
			// callback.
			undoHistoryController = new BeamUndoHistoryController(
				this
				, rejected_values: false
				, enableAddSupports: enableAddSupports
				, enableEditBeamLength: enableEditBeamLength
			) { onResume = onHistoryResumed };

			editController = new edit.DesignEditController(this);
			beamInteractionController_init();
			calculationController = new CalculationController { controller = this }; // must init before model controller
			viewModelController = new DesignViewModelController { controller = this };
			// A focus controller passed in by the caller is reused; only when none is given does
			// this controller create its own.
			inputFocusController = focusController ?? new InputFocusController();
			equationsSelectedRangeController = new EquationsSelectedRangeController();
			resultsBroadcastController = new ResultsBroadcastController { controller = this };
			// calculate posts its results to onFullResults on the main thread, and this
			// subscription forwards them to the results broadcast controller.
			onFullResults += resultsBroadcastController.onFullResults;
			// A commit of the view model is handed to undoHistoryController.acceptUpdate with a
			// null model and true.
			model.onCommit = () => undoHistoryController.acceptUpdate(null, true);
			refreshAnnotationViews = model.triggerRedraw; // the annotations redraw with the model unless their view asks otherwise
			// Because refreshAnnotationViews defaults to triggerRedraw, refreshing the annotations
			// also calls onModelChange(true) and raises a ModelUpdatedEvent.
			model.onRedraw += () => onModelChange.invoke(true);
			propagateRangeToResultsPanel = new ThrottledAction<PlotsBottomRulerViewModel>(diagramThrottleDelay);
			propagateVerticalDiagramRulerToResultsPanel = new ThrottledAction<vertical_pointer_results?>(diagramThrottleDelay);
			onDocumentReloaded = new ThrottledAction<object>(diagramThrottleDelay);
			rightPanelMaterialAndCrossSectionReceiveProps = new ThrottledAction<object>(diagramThrottleDelay);
			onDatabaseListsNeedRefresh = new ThrottledAction<object>(diagramThrottleDelay);
			propagateToLoadsPanel = new ThrottledAction<object>(diagramThrottleDelay);
			// -------- Basic model update: keep the domain model up to date -----------
			//   -- this also propagates model_changed to other controllers
			undoHistoryController.onAcceptedUpdate += (model, done, undo, redo, undoData, isSignificant, debug) =>
			{
				// Persisting happens on every accepted update, significant or not; persist stores
				// only a BeamAnalysisFile that has an id and whose collection has a registered
				// DAO.
				viewModelController.persist();

				if (isSignificant) // this is for stopping the beam from recalculating when showing/hiding the loading panel
					calculationController.triggerFullComputation();
			};

			this.isNotPalette = isNotPalette;
		}

		void onBeamViewModelChanged()
		{
			// The undo history takes the beam view's change before the side views are rebuilt from
			// it.
			undoHistoryController.update();
			rebuildLeftRightViews();
			model.triggerRedraw(); // the cards and the support and load lists show the canvas' edit
		}

		void onBeamViewSelectionChanged()
		{
			rebuildLeftRightViews();
		}

		void onBeamViewModelChanging()
		{
			// Any pending edit is rejected as soon as the beam view starts changing the model.
			editController.rejectEditChanges();
		}

		public void setBlankModel()
		{
			// relayoutScrollView is invoked without a null check, so the view must assign it
			// before a blank model is set.
			editController.setBlankModel();
			relayoutScrollView();
		}

		public void editStart(ValueTuple<string, string> id, (string, string, string)? externalFile)
		{
			refreshRightPanelMaterialAndCrossSection();  // We may otherwise not load because of timers.

			// Reloads the design already held in the view model, which must not be null, because
			// load reads its collection and then syncs the beam view.
			viewModelController.load(model.design);

			// This local calculationController, returned by readDesignData, shadows the field, and
			// the write block below also triggers its computation through this local.
			var calculationController = readDesignData(out beam_calculation_results _, out report_formatting _);
			calculationController.triggerFullComputation(forceImmediate: true);

			refreshAnnotationViews();

			model.write(m =>
			{
				// Clearing touch ends any edit in progress, so later non-forced calculations use
				// the default grid rather than the fast one.
				m.touch = null;
				var diagrams = m.structure.diagrams;
				// useAbsolute is either true or null and never false, so the toggle below runs
				// only when absolute coordinates were requested.
				bool? useAbsolute = _usingAbsoluteCoords == true ? (bool?)true : null;
				if (diagrams != null)
				{
					// The main tape goes into the beam property group when this controller is a
					// BeamInteractionController, and into the member property group otherwise.
					string groupId = (this is ixsavo.view.beam.controller.BeamInteractionController)
						? view_right_elements.PropertyListController.Properties.beam_property_group
						: view_right_elements.PropertyListController.Properties.member_property_group;
					var doModelStuff = choose_save_point(true);
					bool didAlterModel = diagrams.add(groupId, new ns_parametric.tape_config {
						name = "beam_direct",
						direction = 1,
						interval = new ns_parametric.tape_interval {
							from_end = null
						},
						offset = new ax_Vector()
					});
					if (useAbsolute ?? false)
					{
						diagrams.toggle_absolute_x_coordinates(useAbsolute);
					}
					// When a save point was chosen, the diagram changes are saved. If adding the
					// tape changed nothing, the last undo step is undone, a save point named "Add
					// main tape" is recorded and the redo history is cleared.
					if (doModelStuff)
					{
						diagrams.save_changes(null);
						if (!didAlterModel)
						{
							m.undoModel.tryUndo();
							m.undoModel.save_point("Add main tape");
							m.clear_redo_history();
						}
					}
				}
				// Marks the model for a full recompute and computes again immediately after the
				// tape changes, in addition to the computation started above.
				bool forceImmediate = true;
				m.require_recompute_full();
				calculationController.triggerFullComputation(forceImmediate: forceImmediate);
			});
		}

		/// <summary>
		/// Forwards to the main overload with no external file; only id is handed on.
		/// </summary>
		public void editStart(ValueTuple<string, string> id, ValueTuple<string, string> frameId) => editStart(id, (ValueTuple<string, string, string>?)null);

		/// <summary>
		///  This function is used to resume a palette state;
		///  it is also used to open from documents list
		/// </summary>
		/// <param name="collection"></param>
		/// <param name="_model"></param>
		/// <param name="frame"></param>
		/// <param name="beamPaletteFormat"></param>
		public void resume(
			string collection,
			BeamAnalysisModel _model,
			(string id, global::frame.model.file.FrameViewModel frame)? frame = null,
			report_formatting? beamPaletteFormat = null
		)
		{
			this._mutexCopyModel(collection, _model);

			model.read(m =>
			{
				// Passing force: true redraws even when the equations setting is unchanged, so the
				// restored design is drawn with its own setting.
				m.setShowEquations(m.showEquations, force: true);
				m.format = beamPaletteFormat ?? m.format; // Palette always saves the format.
			});

			applyStyles();
			copyModelSettingsToControllers();

			// _intializeResults below triggers a second immediate computation and adds a progress
			// task that updates the results table when it completes.
			triggerFullComputation(sender: null, forceImmediate: true);
			updateTape();
			_intializeResults(forceImmediate: true);
			// Without a frame, both the frame collection and the frame view model end up null;
			// with a frame, its id and FrameViewModel are taken from the tuple.
			this.frameCollection = frame.Select(m => m.id).WhenSome().ValueOrDefault(null);
			this.model.frame = frame.Select(m => m.frame).WhenSome().ValueOrDefault(null);
			model.read(m => {
				// You cannot 'accept' changed inputs if this is a modern safety factor palette.
				m.blockLoadEdit = _model.legacy == false;
				m.triggerRedraw();
			});
			// The design is loaded into the view model only after the computations above have been
			// started, and the undo history's initial state is marked last, from the same _model.
			viewModelController.load(_model);
			relayoutScrollView();

			updateLoadAndLengthTextLabels();
			undoHistoryController.markInitialState(_model);
		}
		public void _intializeResults(bool forceImmediate)
		{
			calculationController.triggerFullComputation(null, forceImmediate);

			// The first action marks the main progress bar incomplete when the limit-check task
			// starts; the second updates the results table and the annotations when the task
			// completes.
			limitchecks.progress.progressLimitTaskCommon(
				  (
					() => {
						progress.main.SetProgressIncomplete();
					}
					, _ =>
					{
						updateResultsTable();
						refreshAnnotationViews();
					}
					, false // forcing top level progress bar.
			));
		}

		public void viewRevisionStart(string collection, string maybeId, string revisionId, ValueTuple<string, string, string>? frameHandle = null)
		{
			refreshRightPanelMaterialAndCrossSection();
			// Reads the revision given by collection, maybeId and revisionId; its format is
			// applied only later, inside the progress task's completion callback.
			var calculationController = readDesignData(out beam_calculation_results results, out report_formatting format, collection, maybeId, revisionId);
			
			this.frame = null;

			this.viewModelController.load(this.model.design);

			// -------- Loading and Persisting ---------------
			var launchFramed = (frameHandle ?? onExternalFrameHandle)?.Item1;
			this.frameCollection = launchFramed;
			if (frameHandle is ValueTuple<string, string, string> handle)
			{
				// externalFile is not created in the constructor, so it must be assigned before a
				// revision is opened with a frame handle.
				externalFile.controller = this;
				externalFile.launch(handle, this);
			}

			triggerFullComputation(sender: null, forceImmediate: true);

			const int n1 = 1;
			limitchecks.progress.progressLimitTaskCommon(
				  (
					 () =>
					 {
						 progress.main.SetProgressIncomplete();
					 }
					 ,
					 _ =>
				 {

					 // On completion the revision's format replaces the model's format and the
					 // equations are redrawn by force. After that, styles, settings, layout, tape,
					 // results table and annotations are refreshed.
					 model.read(m =>
						{
							m.format = format;
							m.setShowEquations(m.showEquations, force: true);
							m.triggerRedraw();
						});
					 applyStyles();
					 copyModelSettingsToControllers();
					 relayoutScrollView(); // needed here because of measurement issues on iPad

					 updateTape();

					 updateResultsTable();
					 refreshAnnotationViews();
				 },
				 n1
			));
		}

		public void handleLoadPanelValueChanging() => model.write(m =>
		{
			// Setting touch to this controller marks an edit as under way, so non-forced
			// calculations use the fast grid until touch is cleared.
			m.touch = this;
		});
		// -------- Editing  -----------
		public void handleLoadPanelValueChanged() => editController.acceptEditChanges();
		/// <summary>
		/// A selection that comes from a load cell is not sent back to the loads panel.
		/// </summary>
		public void onLoadCellViewSelected(string id) => selectLoad(id, propagateBackToLoadsPanel: false);
		public void selectLoad(string id, bool propagateBackToLoadsPanel)
		{
			model.read(m => {
				var aSelectedSection = model.interaction.diagrams?.aSelectedSection;
				// can happen if load was deleted
				if (aSelectedSection == null) return;
				// The load is selected together with the base interval of the selected section,
				// which is why a missing section ends the call early.
				m.interaction.selection.load.select((id, Some(aSelectedSection.BaseIntervalId)));
				if (propagateBackToLoadsPanel)
				{
					// The loads panel's answer to the selection is stored on the current undo
					// entry.
					var loadsStuff = this.manager.onBeamCellViewSelected(id);
					m.undoModel.current.loadsStuff = loadsStuff;
				}
				m.needsKeepalive = true;
				m.triggerRedraw();
			});
		}
		public void setReadOnlyMode(bool value)
		{
			readOnlyMode = value;
		}

		public void applyStyles()
		{
		}

#region old relict
		public void onSelectedRangeChanged()
		{
			// rulerModel is a public field that the constructor does not set, so it must be
			// assigned before the selected range changes.
			rulerModel.Reload();
		}
#endregion
		// -------- On Demand Stuff -----------
		public void toggleAbsoluteCoords()
		{

			model.write(m => {
				// off_irrational_50 is compared before and after the toggle. The redraw always
				// happens, but the undo update, the edit commit and the right panel refresh happen
				// only when the value changed.
				var oldValue = m.structure.diagrams.off_irrational_50;
				m.structure.diagrams.toggle_absolute_x_coordinates();
				m.triggerRedraw();
				var newValue = m.structure.diagrams.off_irrational_50;
				if (oldValue != newValue)
				{
					m.needsKeepalive = true;
					undoHistoryController.acceptUpdate(null, false);
					this.editController.down_commit(false);
					rightPanelMaterialAndCrossSectionReceiveProps.invoke((object)null);
				}
			});
		}

		public void _propagateRangeToResultsPanel()
		{
			model.write(m => {
				// Starts a full computation from inside a model write; no range value is written
				// here.
				triggerFullComputation(sender: null);
			});
		}

		/// <summary>
		///  on document open, we copy all of it's settings
		/// </summary>
		public void copyModelSettingsToControllers()
		{
			// Does nothing when the undo history is absent. Otherwise it copies the settings
			// first, then rebuilds the side views and propagates the visible equation page index.
			if (undoHistoryController == null) return;
			undoHistoryController.copyModelSettingsToControllers();
			model.read(m => {
				rebuildLeftRightViews();

				equationsSelectedRangeController.propagateVisibleEquationPageIndex();
			});
		}

		/// <summary>
		///  Toggle load combination
		/// </summary>
		/// <param name="combination"></param>
		public void toggleCombination(aldador.load_combination combination)
		{
			model.write(m => {
				// Marks this controller as touching the model, so the next non-forced calculation
				// uses the fast grid, and then redraws.
				m.touch = this;
				m.triggerRedraw();
			});
		}

		void prepareDesign(string collection, BeamAnalysisModel model)
		{
			// The parameter model shadows the field, so these lines change the BeamAnalysisModel
			// passed in and not the view model. Its loads are normalized against its geometric
			// length before a combination is selected.
			model.collection = collection;
			model.loads = DesignLoads.normalize(model.loads, model.geometric_length);

			select_combination(model);
		}
	}
}
