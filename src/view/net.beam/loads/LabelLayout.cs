/*
 * Holds where a load's label goes: x, a tail point, line layout, centerline and text line, with
 * alignments, padding and y optional.
 */
using beamer.common.render;
using jalrofen.drawing;
using jalrofen.vectors;

namespace ixsavo.view.beam.loads
{
	struct label_typesetting
	{
		public double x;
		public Vector tail;
		public LabelLayout stringLineLayout;
		public double labelCenterline;
		public Vector textLine;
		public label_settings.horizontal_alignment? halign;
		public label_settings.vertical_alignment? valign;
		/// <summary>
		/// Nullable, like the alignments and y, so each can be left unset.
		/// </summary>
		public double? paddingX;
		public double? y;
	}
}
