using jalrofen.vectors;
using jalrofen.drawing;
using beamer.common.util;
using beamer.common.constants;
using beamer.common.render;

using ixsavo.model.design;

namespace ixsavo.view.beam.buttons
{
	/// <summary>	Represents the button view of the "Add" elements (force, moment, translational, etc)	</summary>
	class AddLoadButtons : ButtonView
	{
		/// <summary>	Constructor.	</summary>
		public AddLoadButtons(BeamView beamView) { this.beamView = beamView; }

		/// <summary>	Wires up the ButtonController objects to respond to interaction events.	</summary>
		public void wireUpButtons(bool enableSupports)
		{
			//	(Sets onclick listeners in ButtonController that correspond to the behavior that is supposed to happen when that button is clicked)

			if (enableSupports)
			{
				// With supports enabled the row holds the seven support types first and then the
				// three loads. Layout places buttons two per row in this order, so reordering
				// moves them on screen.
				Buttons = new LoadButton[]{
					new SimpleButton{ pen = beamView.constantPen, loadController = beamView.addLoadController },
					new HingeButton{ pen = beamView.constantPen, loadController = beamView.addLoadController },
					new GerberButton{ pen = beamView.constantPen, loadController = beamView.addLoadController },
					new HorizontalRollerButton{ pen = beamView.constantPen, loadController = beamView.addLoadController },
					new VerticalRollerButton{ pen = beamView.constantPen, loadController = beamView.addLoadController },
					new SpringButton{ pen = beamView.constantPen, loadController = beamView.addLoadController },
					new FixedButton{ pen = beamView.constantPen, loadController = beamView.addLoadController },
					new ForceButton{ pen = beamView.constantPen, loadController = beamView.addLoadController },
					new MomentButton{ pen = beamView.constantPen, loadController = beamView.addLoadController },
					new DistributedForceButton{ pen = beamView.constantPen, loadController = beamView.addLoadController },
				};
			}
			else
			{
				Buttons = new LoadButton[]{
					new ForceButton{ pen = beamView.constantPen, loadController = beamView.addLoadController },
					new MomentButton{ pen = beamView.constantPen, loadController = beamView.addLoadController },
					new DistributedForceButton{ pen = beamView.constantPen, loadController = beamView.addLoadController }
				};
			}

			// The lambdas capture this local, so they keep calling the controller read here even
			// if beamView.controller is replaced later.
			var workbench = beamView.controller;
			foreach (LoadButton button in Buttons)
			{
				// The drag positions are not passed on; the controller is resolved from the source
				// button alone.
				button.onBeginDraggingState = (source, positions) => workbench.addLoadControllerResolver(source);
				button.onClick = (type) => workbench.addLoad(type);
			}
		}

		/// <summary> Draw the current styled buttons </summary>
		public override void draw(IGraphics g)
		{
			//	display the buttons, except for certain cases
			var current_constraint = beamView.controller.selectedLoadOrSupport?.type;
			for (var i = 0; i < Buttons.Length; ++i)
			{
				// Besides skipIndex, support buttons are hidden whenever the selection has a type;
				// loads always show. With nothing selected, current_constraint is null and every
				// button is drawn.
				if ((i != skipIndex) && Buttons[i].isDisplayableForConstraint(current_constraint))
				{
					Buttons[i].Draw(g);
				}
			}
		}
	}
}
