/*
 * Keeps the beam design view controller through a write-only property; the class declares nothing
 * else.
 */
using ixsavo.view.design.geometrycard;
using _ = jalrofen.util.StringUtilities;

namespace ixsavo.view.design.controller
{
	/// <summary>
	/// Module that handles typed keys.
	/// </summary>
	class KeyHandlerController
	{
		BeamDesignViewController _designViewController;

		public BeamDesignViewController designViewController
		{
			set
			{
				this._designViewController = value;
			}
		}
	}
}
