using System;
using System.Linq;
using jalrofen.vectors;
using ixsavo.view.beam.controller;
using jalrofen.drawing;
using beamer.common.render;

using ixsavo.model.design;
using beamer.common.constants;
using ixsavo.model.design.loads;
using ixsavo.model.design.loads.support.points;

namespace ixsavo.view.beam.buttons
{
	/// <summary>	Represents a single button in the design view (add force, etc)	</summary>
	abstract class LoadButton : ButtonController
	{
		/// <summary>	Pen used to draw the button's icon.	</summary>
		protected Pen buttonPen;

		/// <summary>	Controller that deals with interaction events from INCOMING LOADS.	</summary>
		AbstractLoadOrSupportInteractionController interactionController;

		/// <summary>	Delegate that is called when a button is released (CLICKED), without being dragged (used to expand the loadcontroller "long form")</summary>
		Action<string> clickAction;
		public abstract string loadOrSupportType { get; }

		/// <summary>
		/// The setter converts the pen: width is 1/16 inch in pixels, with round caps. At 4000 px/m
		/// that is 4000·0.0254/16 = 6.35 px. pixels_per_meter must be known before this runs.
		/// </summary>
		public Pen pen { set { buttonPen = value.withLineWidth(pixels_per_meter * 0.0254 / 16).withLineCap(line_caps.lc_round); } }
		public AbstractLoadOrSupportInteractionController loadController { set { this.interactionController = value; } }
		/// <summary>
		/// This only stores the resolver; it is the same function as loadControllerResolver.
		/// </summary>
		public Func<LoadButton, ValueTuple<Vector, Vector>, AbstractLoadOrSupportInteractionController> onBeginDraggingState { set => loadControllerResolver = value; }

		/// <summary> Which action should be performed when the icon is clicked without being dragged. </summary>
		public Action<string> onClick { set => clickAction = value; }

		/// <summary>	Resolves the controller of the load a drag that starts on the button adds.	</summary>
		public Func<LoadButton, ValueTuple<Vector, Vector>, AbstractLoadOrSupportInteractionController> loadControllerResolver;

		/// <summary>	The button was released without being dragged.	</summary>
		public void click() => clickAction?.Invoke(loadOrSupportType);

		/// <summary>	Loads can always be added; a support is offered only while the beam's supports are editable (constraint null).	</summary>
		public bool isDisplayableForConstraint(string constraint) => constraint == null || !BCs.isSupport(loadOrSupportType);

		/// <summary>	Draws the button's round background and outline; the subclasses draw their glyph over it.	</summary>
		public override void Draw(IGraphics g)
		{
			// Location and Size are refreshed from Interior on every draw, so subclasses see the
			// current layout.
			Location = Interior.origin;
			Size = Interior.size;
			// The white fill comes before the outline and before the subclass glyph, which is
			// drawn over it.
			g.fill_circle(Center, circle.radius, color.white);
			g.stroke_circle(Center, circle.radius, buttonPen.color);
		}

		/// <summary>	Controller may need to change in response to different event patterns (e.g.: Add force icon can be dragged and dropped, or clicked.)	</summary>
		public override void beginDraggingState(Vector location, Vector velocity)
		{
			// A missing resolver, or one that returns null, leaves the current interaction
			// controller in place.
			var resolved = loadControllerResolver?.Invoke(this, (location, velocity));
			if (resolved != null) interactionController = resolved;
		}

		/// <summary>
		/// Ending a drag changes nothing; the controller chosen at the start stays.
		/// </summary>
		public override void endDraggingState()
		{
		}

		protected LoadButton() : base() { }
	}
}
