using jalrofen.drawing;

namespace ixsavo.view.beam.buttons
{
	/// <summary>	A label shown on a button: where it goes.	</summary>
	class ButtonLabel
	{
		/// <summary>
		/// Set only through setLocation, since the setter is private.
		/// </summary>
		public rectangle location { get; private set; }

		public void setLocation(rectangle r) => location = r;
	}
}
