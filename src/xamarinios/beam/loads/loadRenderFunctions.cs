using jalrofen.drawing;
using jalrofen.vectors;

namespace ixsavo.view.beam.loads
{
	/// <summary>Measures of a load drawn next to its label.</summary>
	class loadRenderFunctions
	{
		readonly IGraphics g;
		public loadRenderFunctions(IGraphics g) { this.g = g; }

		/// <summary>How long the load's line is beside a label of the given size: the label's height.</summary>
		public double scaledLineLength(Vector size) => size.y;
	}
}
