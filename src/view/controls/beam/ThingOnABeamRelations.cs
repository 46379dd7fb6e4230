using System.Runtime.CompilerServices;

using jalrofen.drawing;
using jalrofen.vectors;
using ixtaro.numerics;

using ixsavo.model.design.loads;
using ixsavo.view.design;

namespace ixsavo.view.beam
{
	/// <summary>
	/// normal is the first member, so a default RenderState is normal.
	/// </summary>
	enum RenderState {normal, grayed_out, focused, FALLING}

	/// <summary>
	/// For both <see cref="BeamSinglePointThing" />, <see cref="BeamMultiPointThing" />, and
	/// <see cref="BeamObjectLabelController" />, this interface applies to the controller objects
	/// in the view for individual beam selectables that have any kind of preselection or selection
	/// of their marker/text that works like a masking selection.
	/// </summary>
	interface SelectableController
	{
		/// <summary>
		/// Typed as ISelectableController, which declares no members, so using it needs a cast.
		/// </summary>
		ISelectableController Preselection {get;}
		BindableLabelController selectedMarker {get;}
	}
	
	/// <summary>
	/// Used in the <see cref="SelectableController" /> interface's <see cref="SelectableController.Preselection" />
	/// member and by any kind of <see cref="SelectableController" /> as it keeps track of its own state.
	/// </summary>
	interface ISelectableController
	{
	}

	/// <summary>
	/// Combines the selection interface with the touch interface, based upon the beam's view of the UI of a
	/// shape with a user-defined position that gests rendered at that position.  This corresponds to
	/// <see cref="model.design.loads.IThingOnABeam" />, which is the model.
	/// </summary>
	/// <remarks>
	/// This interface is for classes <see cref="BeamSinglePointThing" />, <see cref="BeamMultiPointThing" />, and
	/// a second controller class that does not get its own view.  Selection is for any kind of preselection or
	/// selection that works like a masking selection.  Touching is for the ability to drag any kind of movable
	/// object on screen horizontally along a beam, even while a masking selection is in place.
	/// </remarks>
	interface ITouchableController : ISelectableController
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		rectangle[] getPrimaryHitRegions();
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void beginDraggingState(Vector location, Vector velocity);
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void endDraggingState();

		[MethodImpl(MethodImplOptions.NoInlining)]
		bool UpdateDrag(Vector location, Vector velocity);
	}

	/// <summary>
	/// None is 0 and the default. The others number 1 to 5 in the order listed.
	/// </summary>
	enum MarkerType {None, Magnitude1, Magnitude2, Position1, Position2, PositionZ}
}

namespace ixsavo.view.beam.controller
{
	/// <summary>
	/// Links back to the Model part of the MVC pattern from the view, whether it is the model of the
	/// beam interface as a whole, or the individual movable things on it such as loads and constraints.
	/// </summary>
	interface LoadOrSupportInteractionController : ITouchableController
	{
		/// <summary>
		/// Read-only: callers can reach the load or support model but cannot replace it.
		/// </summary>
		IThingOnABeam Model {get;}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void onLabelValueChange();

		/// <summary>
		/// Exposed only for reading, not writing, this is the full length of the beam.
		/// </summary>
		value_with_units beamLength {get;}
	}
}
