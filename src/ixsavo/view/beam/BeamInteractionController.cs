using System;
using jalrofen.vectors;
using jalrofen.view;
using sharedResource;
using System.Linq;
using beamer.model;
using ixsavo.model.solver;
using yaup.io;
using ixsavo.model.design;
using floraltrim;
using jalrofen.drawing;
using ixsavo.model.design.loads;
using ixsavo.view.common;
using beamer.model.render;
using jalrofen.view.utils;
using ixsavo.view.common.transitions;
using ixsavo.view.beam.loads;
using yaup.extensions;
using jalrofen.math;
using jalrofen.shims;
using ixsavo.view.beam.support;
using ixtaro.numerics;
using ixsavo.model.solver.interactions;
using Newtonsoft.Json.Linq;
using ixsavo.model;
using Newtonsoft.Json;
using ixsavo.model.design.supports;
using ixsavo.view.numpad;
using jalrofen.system;
using ixsavo.iossupport;
using ixsavo.yaml;
using jalrofen.glext;
using yaup.strings;
using ixsavo.view.numpad.controller;
using ixsavo.view.column;
using static shanty.marshaling;
using ixsavo.view.module;
using ixsavo.view.beam.buttons;

namespace ixsavo.view.beam.controller
{
	/// <summary>
	/// The interface between model and view for the beam and all loads and supports placed on the beam.
	/// </summary>
	partial class BeamInteractionController : SelectableController, FocusableView
	{
		public BeamView view { get; private set; }
		public BeamViewModelController beamViewModelController;

		public FallingLoadMasterController fallingLoadController;
		internal BeamView beamView;
		public Action clearGlobalAppFocus
		{
			set
			{
				clearGlobalAppFocusCallback = value;
			}
		}

		public Action invalidateFrontLayer
		{
			set
			{
				invalidateFrontLayerCallback = value;
			}
		}

		public Action invalidateBackLayer
		{
			set
			{
				invalidateBackLayerCallback = value;
			}
		}

		public Action modelChanging;
		public Action modelChanged;
		public Action<value_with_units> onBeamLengthChanged;
		public Action selectionChanged;
		private Action clearGlobalAppFocusCallback;

		public Action syncNumpadWithTouchUpdate;
		private Action invalidateFrontLayerCallback;
		private Action invalidateBackLayerCallback;
		public Action invalidateParentControls;
		public Action triggerHapticResponse;
		private bool hideLoadButtonsByDefault;
		private bool clearFocusOnEmptyTap;
		private bool addLoadModeInitialized;
		private bool addLoadButtonsDisplayed;
		private bool? plusButtonOverride;
		private bool readOnlyInteraction;

		private bool clearFocusIfNothingIsTapped { set { clearFocusOnEmptyTap = value; } }

		public bool displayingAddLoadButtons { get; private set; }

		private bool? enablePlusButtonOverride
		{
			set
			{
				plusButtonOverride = value;
			}
		}
		public bool changeLoadTypeMode { get; }

		public bool interactiveReadOnlyMode
		{
			set
			{
				readOnlyInteraction = value;
			}
		}

		private BindableLabelController currentMarker;

		public BindableLabelController selectedMarker { get; private set; }

		private LoadOrSupportInteractionController lastSelected
		{
			set
			{
				view.lastSelected = value;
			}
		}

		private ISelectableController currentPreselection;

		public ISelectableController Preselection { get; private set; }

		public LoadOrSupportInteractionController selection { get; private set; }

		public AbstractLoadOrSupportInteractionController selectionAsLoadController => selection as AbstractLoadOrSupportInteractionController;

		public IThingOnABeam selectedLoadOrSupport => selection?.Model;

		/// <summary>
		/// There is a "drag and delete" affordance -- we use isDragging here to allow us to skip updating the screen, so the user can see the app delete the load from the UI.
		/// </summary>
		public bool isDragging { get; private set; }

		public value_with_units? minimumBeamLength;

		public bool displayLeftRightButtons
		{
			set
			{
				leftRightButtonsDisplayed = value;
			}
		}

		private bool leftRightButtonsDisplayed;

		private bool hasDragged;
		private bool draggingInProgress;

		public bool displayAddLoadButton { get; }

		internal readonly FlagDebouncer rearViewDirty;
		internal readonly FlagDebouncer frontViewDirty;

		/// <summary>
		/// Check this against the current selection. If it's not the currently selected load, it wasn't drawn and we shouldn't get any input, either.
		/// </summary>
		public bool wasSelectionDrawnOnRearView;
		public bool wasSelectionDrawnOnFrontView;

		/// <summary>The design the beam view shows and edits.</summary>
		public BeamAnalysisModel model { get; private set; }

		/// <summary>The load or support being dragged (an existing one, or one coming from the add-load buttons).</summary>
		public AbstractLoadOrSupportInteractionController draggedLoad { get; private set; }
		private LoadButton pressedButton;
		private Vector touchStart;
		/// <summary>How far a finger moves before a touch is a drag rather than a tap.</summary>
		const double dragThreshold = 6;

		public BeamInteractionController()
		{
			// view and beamView are the same object.
			view = beamView = new BeamView { controller = this, enableInteraction = true, enableAddSupportButtons = true };
			beamViewModelController = new BeamViewModelController { view = view };
			fallingLoadController = new FallingLoadMasterController { beamController = this };
			// These debouncers collapse repeated raise() calls into layer invalidations.
			rearViewDirty = new FlagDebouncer(() => invalidateBackLayerCallback?.Invoke());
			frontViewDirty = new FlagDebouncer(() => invalidateFrontLayerCallback?.Invoke());
			// The add-load buttons are shown until told otherwise.
			displayingAddLoadButtons = addLoadButtonsDisplayed = true;
			clearFocusIfNothingIsTapped = true;
		}

		public INativeView native() => view.native();

		public void touchesBegan(touch_args args)

		{
			hasDragged = draggingInProgress = false;
			touchStart = args.location;
			// In read-only mode no button is ever pressed. An add-load button wins over a
			// constraint-type button at the same spot.
			pressedButton = readOnlyInteraction ? null : view.addLoadButtonAt(args.location) ?? view.changeConstraintTypeButtonAt(args.location);
			// A touch on a button neither preselects nor selects a load.
			if (pressedButton != null) return;
			currentPreselection = Preselection = view.loadControllerAt(args.location);
			invalidate();
		}

		public void touchesMoved(touch_args args)
		{
			if (!hasDragged)
			{
				// Movement under dragThreshold keeps the touch a tap. A move from (0,0) to (3,4)
				// is 5 points long and stays a tap.
				if ((args.location - touchStart).length < dragThreshold) return;
				hasDragged = true;
				// a load grabbed on the beam keeps its offset from the finger; a new one comes under it
				var grip = touchStart;
				// Only an add-load button makes a new load. A drag from a constraint-type button
				// finds nothing to drag and is ignored.
				if (pressedButton != null && view.addLoadButtonAt(touchStart) == pressedButton)
				{
					// The new load is both dragged and non-finalized: it enters the design only
					// when dropped on the beam.
					draggedLoad = nonFinalizedLoad = pressedButton.loadControllerResolver?.Invoke(pressedButton, (args.location, args.velocity));
					if (draggedLoad?.loadView == null) draggedLoad = nonFinalizedLoad = null;
					else view.positionButtonSprite(draggedLoad, grip = args.location);
				}
				else if (!readOnlyInteraction && Preselection is AbstractLoadOrSupportInteractionController grabbed && grabbed.Model is not LoadModelEx { _isBeamWeight: true })
					draggedLoad = grabbed;
				// Nothing to drag: a read-only touch, the beam's weight or empty space. Later
				// moves of this touch are then ignored too.
				if (draggedLoad == null) return;
				// modelChanging fires once per drag, before the first update. touchesEnded fires
				// the matching modelChanged.
				modelChanging?.Invoke();
				view.addLoadController = nonFinalizedLoad;
				// An existing load keeps its offset from where the finger first touched. A new
				// load's grip is the current finger point.
				draggedLoad.beginDraggingState(grip, args.velocity);
				isDragging = draggingInProgress = true;
			}
			if (draggedLoad == null) return;
			draggedLoad.UpdateDrag(args.location, args.velocity);
			syncNumpadWithTouchUpdate?.Invoke();
			invalidate();
		}

		public void touchesEnded(touch_args args)
		{
			if (draggedLoad != null)
			{
				var load = draggedLoad;
				// The last finger position decides whether the load ends on the beam.
				var isOnBeam = load.UpdateDrag(args.location, args.velocity);
				load.endDraggingState();
				draggedLoad = null;
				isDragging = draggingInProgress = false;
				view.addLoadController = null;
				// A new load dropped off the beam is discarded. modelChanged still fires to pair
				// with the modelChanging raised at drag start.
				if (load == nonFinalizedLoad)
				{
					nonFinalizedLoad = null;
					if (isOnBeam)
					{
						beamViewModelController.addLoadToViewAndModel(view.designModel, load);
						selectLoad(load, true);
					}
				}
				else if (!isOnBeam)
				{
					// An existing load dragged off the beam is deleted. That call raises its own
					// modelChanging and modelChanged, so the return keeps modelChanged from firing
					// twice.
					removeLoadFromViewAndModel(load);
					return;
				}
				triggerHapticResponse?.Invoke();
				modelChanged?.Invoke();
			}
			else if (!hasDragged && pressedButton != null)
			{
				pressedButton.click();
			}
			else if (!hasDragged)
			{
				// A tap on a load selects it. A tap on empty space clears the selection only when
				// clearFocusOnEmptyTap is set.
				if (Preselection is AbstractLoadOrSupportInteractionController tapped) selectLoad(tapped, true);
				else if (clearFocusOnEmptyTap) clearSelectionAndUnhook();
			}
			pressedButton = null;
			currentPreselection = Preselection = null;
			invalidate();
		}

		public void touchesCancelled(Vector location) => touchesCancelled();

		public void touchesCancelled()
		{
			if (draggedLoad != null)
			{
				draggedLoad.endDraggingState();
				// An existing load snaps back to where its model puts it. A new load is just
				// dropped.
				if (draggedLoad != nonFinalizedLoad) draggedLoad.updateViewFromModel();
			}
			draggedLoad = nonFinalizedLoad = null;
			view.addLoadController = null;
			isDragging = draggingInProgress = false;
			pressedButton = null;
			currentPreselection = Preselection = null;
			invalidate();
		}

		/// <summary>
		/// Called from JS when deleting a load
		/// </summary>
		public void deleteLoad(string id)
		{
			// An id with no matching load does nothing.
			var load = view.loadControllers?.FirstOrDefault(l => l.Model.id == id);
			if (load != null) removeLoadFromViewAndModel(load);
		}

		/// <summary>
		/// Use this entrypoint for programmatically remove a load from the beam.
		/// It will trigger invalidate and modelChanged events.
		/// </summary>
		private void removeLoadFromViewAndModel(AbstractLoadOrSupportInteractionController load)
		{
			modelChanging?.Invoke();
			beamViewModelController.removeLoadFromViewAndModel(view.designModel, load);
			// The falling animation runs only when an animation service is set.
			if (fallingLoadController.animationService != null) fallingLoadController.beginLoadFallingAnimation(new[] { load });
			// Clear the selection only after the load is gone, so it cannot point at a removed
			// controller.
			if (selection == load) clearSelectionAndUnhook();
			invalidate();
			modelChanged?.Invoke();
		}

		public void copyLoad(IThingOnABeam src)
		{
			// Copies are records made with a new id. Anything that is not a load or support is not
			// copied.
			IThingOnABeam copy = src switch {
				LoadModel l => l with { id = BeamViewModelController.newId(view.designModel, l.type) },
				LoadModelEx l => l with { id = BeamViewModelController.newId(view.designModel, l.type) },
				ConstraintModel c => c with { id = BeamViewModelController.newId(view.designModel, c.type) },
				_ => null,
			};
			if (copy == null) return;
			modelChanging?.Invoke();
			var controller = LoadControllerFactory.create(copy, view);
			beamViewModelController.addLoadToViewAndModel(view.designModel, controller);
			selectLoad(controller, true);
			modelChanged?.Invoke();
		}

		/// <summary>What the falling-load animation runs on.</summary>
		public BeamView plotView => view;

		/// <summary>Moves a falling load on by dt seconds; false once it has fallen out of sight.</summary>
		public bool updateFallingLoads(AbstractLoadOrSupportInteractionController load, double dt)
		{
			// Stepping stops once the load has left the visible region, so the result stays false
			// from then on.
			load.PhysicsController.step(dt);
			invalidate();
			return load.PhysicsController.isWithinVisibleRegion;
		}

		/// <summary>The controller of a new load of the button's type, which the drag that starts on the button then moves.</summary>
		public AbstractLoadOrSupportInteractionController addLoadControllerResolver(LoadButton source)
		{
			// The model is not added to the design here; touchesEnded adds it if the load is
			// dropped on the beam.
			var controller = LoadControllerFactory.create(BeamViewModelController.newModel(view.designModel, source.loadOrSupportType), view);
			controller.updateViewFromModel();
			return controller;
		}

		/// <summary>Adds a load (or support) of the type at the middle of the beam and selects it.</summary>
		public void addLoad(string type)
		{
			modelChanging?.Invoke();
			var controller = LoadControllerFactory.create(BeamViewModelController.newModel(view.designModel, type), view);
			beamViewModelController.addLoadToViewAndModel(view.designModel, controller);
			selectLoad(controller, true);
			modelChanged?.Invoke();
		}

		private AbstractLoadOrSupportInteractionController nonFinalizedLoad;



		/// <summary>
		/// Use this entrypoint to de-select whatever you want and cancel any 'drag in progress' and unhook external events you might have been using in other parts of the app
		/// like a numpad.
		/// </summary>
		public void clearSelectionAndUnhook()
		{
			// Cancel a drag first so the dragged load returns to its model position instead of
			// staying half moved.
			if (draggedLoad != null) touchesCancelled();
			selectedMarker?.onStopEditing();
			selectedMarker = currentMarker = null;
			var hadSelection = selection != null;
			selection = null;
			// selectionChanged fires only if something was selected before.
			if (hadSelection) selectionChanged?.Invoke();
			invalidate();
		}

		/// <summary>
		/// this is for controllers that once relied on the touch listener to clear other areas to indicate that focus was there.
		/// </summary>
		public void triggerClearInteractionConditionally(FocusableView excludedView)
		{
			if (excludedView != this) clearSelectionAndUnhook();
		}

		/// <summary>
		/// These three are called from javascript
		/// </summary>
		public void selectPreviousModel()
		{
			selectNeighbour(-1);
		}

		public void selectNextModel()
		{
			selectNeighbour(1);
		}

		/// <summary>Selects the load next to the selection along the beam (wrapping round at the ends).</summary>
		private void selectNeighbour(int step)
		{
			// Loads are ordered by screen x. With no current selection the first load is chosen.
			var ordered = (view.loadControllers ?? new AbstractLoadOrSupportInteractionController[0]).OrderBy(l => l.loadView.currentState.screenLoadOrigin.x).ToList();
			if (ordered.Count == 0) return;
			var index = ordered.IndexOf(selectionAsLoadController);
			// Wraps at both ends: with 3 loads, index 0 and step -1 give ((0-1)%3+3)%3 = 2.
			selectLoad(ordered[index < 0 ? 0 : ((index + step) % ordered.Count + ordered.Count) % ordered.Count], true);
		}

		private void selectLoad(AbstractLoadOrSupportInteractionController load, bool triggerEvents)
		{
			// Focus held elsewhere in the app is cleared before the load takes the selection.
			clearGlobalAppFocusCallback?.Invoke();
			selection = load;
			lastSelected = load;
			if (triggerEvents) selectionChanged?.Invoke();
			invalidate();
		}

		public void startSelectedLoadMode(string id, bool triggerEvents)
		{
			var load = view.loadControllers?.FirstOrDefault(l => l.Model.id == id);
			if (load != null) selectLoad(load, triggerEvents);
		}

		private void autoInvalidateSpriteLayers(Action callback)
		{
			callback();
			invalidate();
		}

		public void invalidate()
		{
			// Layer invalidation is debounced. invokeInvalidates calls the callbacks directly
			// instead.
			rearViewDirty.raise();
			frontViewDirty.raise();
			view.invalidate();
		}

		public void invokeInvalidates()
		{
			invalidateBackLayerCallback?.Invoke();
			invalidateFrontLayerCallback?.Invoke();
			invalidateParentControls?.Invoke();
		}

		/// <summary>
		/// Call this when you want to set the beam interaction controller's data (most likely, model and beam rotation) as a UX fork and NOT as a save/load workflow.
		/// </summary>
		public void setViewModelAndFlushState(BeamAnalysisModel model, value_with_units beamLength, value_with_units? beamAngle)
		{
			clearSelectionAndUnhook();
			setModelAndSyncView(model, beamLength, beamAngle);
		}

		/// <summary>
		/// Call this when you want to set the beam interaction controller's data (most likely, model and beam rotation) as a UX fork and NOT as a save/load workflow.
		/// </summary>
		public void setModelAndSyncView(BeamAnalysisModel model, value_with_units beamLength, value_with_units? beamAngle, LoadModel[] additionalLoads = null)
		{
			this.model = model;
			// The selection survives the rebuild by id. If no load has that id afterwards, the
			// selection becomes null without a selectionChanged event.
			var selectedId = selectedLoadOrSupport?.id;
			// The dragged load is passed so the rebuild does not move it away from the finger.
			beamViewModelController.constructViewFromModel((IBeamSetupModel)model, beamLength, beamAngle, additionalLoads, draggedLoad?.Model);
			selection = selectedId == null ? null : view.loadControllers.FirstOrDefault(l => l.Model.id == selectedId);
			invalidate();
		}

		public void displayAddLoadButtons(bool value = true)
		{
			displayingAddLoadButtons = addLoadButtonsDisplayed = value;
			// Once set here, setHideLoadButtonsByDefault no longer changes the buttons.
			addLoadModeInitialized = true;
			view.relayout();
			invalidate();
		}

		/// <summary>Gives the selected support the constraint type.</summary>
		public void changeSelectionConstraintType(string constraintType)
		{
			// Does nothing unless a support is selected and the type really changes.
			if (selectedLoadOrSupport is not ConstraintModel support || support.type == constraintType) return;
			modelChanging?.Invoke();
			var changed = support with { type = constraintType };
			var old = selectionAsLoadController;
			// The support is replaced by a new controller made for the new type, keeping its id
			// and position. The new one becomes the selection.
			beamViewModelController.removeLoadFromViewAndModel(view.designModel, old);
			var controller = LoadControllerFactory.create(changed, view);
			beamViewModelController.addLoadToViewAndModel(view.designModel, controller);
			selectLoad(controller, true);
			modelChanged?.Invoke();
		}

		/// <summary>
		/// Call this towards the end of the word badge animation.
		/// </summary>
		public void setHideLoadButtonsByDefault(bool value)
		{
			hideLoadButtonsByDefault = value;
			// Applies only while displayAddLoadButtons has never been called.
			if (!addLoadModeInitialized) displayAddLoadButtons(!value);
		}
	}
}
