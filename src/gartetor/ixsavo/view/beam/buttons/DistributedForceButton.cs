using jalrofen.drawing;
using jalrofen.vectors;
using assert = System.Diagnostics.Debug;

using beamer.common.render;
using ixsavo.model.design;
using static ixsavo.view.beam.icons.DistributedForceIcon;
using beamer.common.constants;

namespace ixsavo.view.beam.buttons
{
	/// <summary>	Distributed force renderer for buttons in Design View.	</summary>
	class DistributedForceButton : LoadButton
	{
		public override string loadOrSupportType => BCs.DISTRIBUTED_FORCE;

		/// <summary>	The place of the label that shows the load's direction: the button's interior.	</summary>
		readonly ButtonLabel ForceDirectionLabel = new ButtonLabel();

		public override void Draw(IGraphics g)
		{
			//	This adjustment makes room for the label
			var interiorPosition = Border + circle.radius;

			// save and restore limit the translation to this icon, so base.Draw and later drawing
			// keep the old origin.
			g.save();
			g.translate(Interior.x, Interior.y);
			// Coordinates below are relative to Interior's origin because of the translate call
			// above.
			draw(g, interiorPosition, Border + Interior.W - Border - circle.radius, interiorPosition + Border, Size, 1, 1, Border / pixels_per_meter, buttonPen, 0.5 * inch * pixels_per_meter - circle.radius * 2 - Border, Border);
			g.restore();
			ForceDirectionLabel.setLocation(Interior);


			base.Draw(g);
			assert.Assert(circle.radius >= 0);
		}

		public DistributedForceButton()
		{
			// The icon is inset by BUTTON_INSET on both axes.
			this.buttonIconOffsetPixels = new Vector(BUTTON_INSET, BUTTON_INSET);
		}
	}
}
