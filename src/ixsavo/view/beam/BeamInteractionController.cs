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

namespace ixsavo.view.beam.controller
{
	/// <summary>
	/// The interface between model and view for the beam and all loads and supports placed on the beam.
	/// </summary>
	class BeamInteractionController : SelectableController, FocusableView
	{
		public BeamView view { get; private set; }
		public BeamViewModelController beamViewModelController;

		public FallingLoadMasterController fallingLoadController;
		private BeamView beamView;
		public Action clearGlobalAppFocus
		{
			set
			{

			}
		}

		public Action invalidateFrontLayer
		{
			set
			{

			}
		}

		public Action invalidateBackLayer
		{
			set
			{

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

		private bool clearFocusIfNothingIsTapped { set { } }

		public bool displayingAddLoadButtons { get; private set; }

		private bool? enablePlusButtonOverride
		{
			set
			{

			}
		}
		public bool changeLoadTypeMode { get; }

		public bool interactiveReadOnlyMode
		{
			set
			{

			}
		}

		private BindableLabelController currentMarker;

		public BindableLabelController selectedMarker { get; private set; }

		private LoadOrSupportInteractionController lastSelected
		{
			set
			{

			}
		}

		private ISelectableController currentPreselection;

		public ISelectableController Preselection { get; private set; }

		public LoadOrSupportInteractionController selection { get; }

		public AbstractLoadOrSupportInteractionController selectionAsLoadController { get; }

		public IThingOnABeam selectedLoadOrSupport { get; }

		/// <summary>
		/// There is a "drag and delete" affordance -- we use isDragging here to allow us to skip updating the screen, so the user can see the app delete the load from the UI.
		/// </summary>
		public bool isDragging { get; private set; }

		public value_with_units? minimumBeamLength;

		public bool displayLeftRightButtons
		{
			set
			{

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

		public void touchesBegan(touch_args args)

		{
		}

		public void touchesMoved(touch_args args)
		{
		}

		public void touchesEnded(touch_args args)
		{
		}

		public void touchesCancelled()
		{
		}

		/// <summary>
		/// Called from JS when deleting a load
		/// </summary>
		public void deleteLoad(string id)
		{
		}

		/// <summary>
		/// Use this entrypoint for programmatically remove a load from the beam.
		/// It will trigger invalidate and modelChanged events.
		/// </summary>
		private void removeLoadFromViewAndModel(AbstractLoadOrSupportInteractionController load)
		{
		}

		public void copyLoad(IThingOnABeam src)
		{
		}

		private AbstractLoadOrSupportInteractionController nonFinalizedLoad;



		/// <summary>
		/// Use this entrypoint to de-select whatever you want and cancel any 'drag in progress' and unhook external events you might have been using in other parts of the app
		/// like a numpad.
		/// </summary>
		public void clearSelectionAndUnhook()
		{
		}

		/// <summary>
		/// this is for controllers that once relied on the touch listener to clear other areas to indicate that focus was there.
		/// </summary>
		public void triggerClearInteractionConditionally(FocusableView excludedView)
		{
		}

		/// <summary>
		/// These three are called from javascript
		/// </summary>
		public void selectPreviousModel()
		{
		}

		public void selectNextModel()
		{
		}

		private void selectLoad(AbstractLoadOrSupportInteractionController load, bool triggerEvents)
		{
		}

		public void startSelectedLoadMode(string id, bool triggerEvents)
		{
		}

		private void autoInvalidateSpriteLayers(Action callback)
		{
		}

		public void invalidate()
		{
		}

		public void invokeInvalidates()
		{
		}

		/// <summary>
		/// Call this when you want to set the beam interaction controller's data (most likely, model and beam rotation) as a UX fork and NOT as a save/load workflow.
		/// </summary>
		public void setViewModelAndFlushState(BeamAnalysisModel model, value_with_units beamLength, value_with_units? beamAngle)
		{
		}

		/// <summary>
		/// Call this when you want to set the beam interaction controller's data (most likely, model and beam rotation) as a UX fork and NOT as a save/load workflow.
		/// </summary>
		public void setModelAndSyncView(BeamAnalysisModel model, value_with_units beamLength, value_with_units? beamAngle, LoadModel[] additionalLoads = null)
		{
		}

		public void displayAddLoadButtons(bool value = true)
		{
		}

		public void changeSelectionConstraintType(string constraintType)
		{
		}

		/// <summary>
		/// Call this towards the end of the word badge animation.
		/// </summary>
		public void setHideLoadButtonsByDefault(bool value)
		{
		}
	}
}
