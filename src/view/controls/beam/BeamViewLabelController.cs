using System.Runtime.CompilerServices;

using jalrofen.drawing;
using jalrofen.vectors;

using beamer.common.render;
using ixtaro.numerics;

using ixsavo.util;
using ixsavo.view.design;
using ixsavo.view.design.plots;

namespace ixsavo.view.beam
{
	/// <summary>
	/// Interface for <see cref="BeamLabelHoist" />, which class is itself often used as the actual object
	/// implementing this interface.
	/// </summary>
	interface IBeamViewLabelController : IBindableLabelController, ISelectableController
	{
		/// <summary>
		/// Read-only to callers. Each implementer decides whether its label takes edits.
		/// </summary>
		bool allowEditing {get;}
	}

	/// <summary>
	/// Interface for <see cref="ISelectableController" /> objects that contribute to the masking logic of the
	/// view, capable of overriding the visibility of the beam label and the marker that is separate from the
	/// label, which also allows those items to receive touch events to determine whether they should be the
	/// thing that is selected at that time.
	/// </summary>
	interface IBeamObjectLabelController : IBeamViewLabelController
	{
		/// <summary>
		/// Settable, so a label can be pointed at a different load or support controller.
		/// </summary>
		controller.LoadOrSupportInteractionController viewModelController {get;set;}

		/// <summary>Writes the label in its place, over the highlight colour, with the pen adjustment drawPen makes.</summary>
		void renderIn(IGraphics g, beamer.common.render.label_settings settings, Vector location, Vector size, color highlight = default, bool optimizePen = false, System.Action drawPen = null);
	}
}
