using ixtaro.frame.model;
using ixtaro.numerics;
using ixsavo.model.bridge;
using ixsavo.model.design.loads;

namespace frame.service.api
{
	/// <summary>
	/// This class uses an existing <see cref="FrameInput"/> and copies it
	/// with the updated <see cref="load_combination"/> and uses the specified
	/// comb. to solve a frame input file.
	/// </summary>
	internal class FrameCombinationsSolver
	{

	}
}
