using System;
using System.Linq;
using jalrofen.vectors;
using jalrofen.drawing;
using beamer.common.constants;
using beamer.common.render;

using ixsavo.model.design;
using ixsavo.model.design.loads;

namespace ixsavo.view.beam.buttons
{
	/// <summary>	The view that contains the row of all buttons (add load, constraint type, and supports)	</summary>
	class ButtonView
	{
		protected BeamView beamView;
		public LoadButton[] Buttons;

		/// <summary>	Index of a button that should not be drawn at the current time (or -1 to draw all buttons at once)	</summary>
		internal int skipIndex = -1;

		/// <summary>
		/// Meters per inch. Button sizes are given in inches and turned into pixels through
		/// pixels_per_meter.
		/// </summary>
		const double inch = 0.0254;

		/// <summary>	The size (radius) of a load button = 0.35*inch (converted from meters to pixels on-screen).	</summary>
		double ButtonSize => 0.35 * inch * beamView.pixels_per_meter;

		/// <summary>	The height of a row of buttons.	</summary>
		double height => (Buttons.Length / 2 + 1) * ButtonSize;

		/// <summary>	Lays out all of the buttons in a row aligned with the center of the beam view. </summary>
		public void layout(double buttonViewCenterDatum)
		{
			// The top row starts half the column height above the center. With 10 buttons the
			// column is 10/2+1 = 6 sizes tall; integer division makes 7 buttons 4 sizes tall.
			var datum = new Vector(ButtonSize / 2 + ixsavo_constants.MARGIN, buttonViewCenterDatum - height / 2);

			// An even i goes to the left column and an odd i to the right; i/2 is the row. For
			// example, button 5 sits in the right column, row 2.
			for (var i = 0; i < Buttons.Length; i++)
			{
				var button = Buttons[i];

				// two buttons per row; determine which side this button will live on
				if (i % 2 == 0) button.Center = new Vector(ButtonSize, 0);
				else button.Center = new Vector(ButtonSize * 2, 0);

				// adjust the location, based on which side the button is on.
				button.Center += datum + new Vector(0, (i / 2) * ButtonSize);

				// assign the radius
				button.Circle.radius = ButtonSize / 2;
			}
		}

		/// <summary>	Draws the row of all the buttons.	</summary>
		public virtual void draw(IGraphics g)
		{
			for (var i = 0; i < Buttons.Length; ++i)
			{
				if (i != skipIndex) Buttons[i].Draw(g);
			}
		}
	}
}
