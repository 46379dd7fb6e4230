/*
 * Declares a plain pair of double coordinates, x and y.
 */
namespace ixsavo.view.design.controller.tape
{
	struct ax_Vector
	{
		public double x, y;
	}
}
