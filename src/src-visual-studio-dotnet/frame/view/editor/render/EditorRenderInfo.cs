/*
 * Per-beam drawing state for the frame editor: end node ids, screen end points, a hit rectangle
 * with its matrix, polygons and a line path.
 */
using jalrofen.drawing;
using jalrofen.vectors;

using beamer.view.render;

namespace frame.view.editor.render
{
	struct frame_beam_render_info
	{
		public string id {get;set;}
		/// <summary>
		/// Init-only, so the end nodes stay fixed once set while the screen data can change.
		/// </summary>
		public string nodeA {get;init;}
		public string nodeB {get;init;}
		public Vector screenA {get;set;}
		public Vector screenB {get;set;}
		public (rectangle, Matrix) hit {get;set;}
		public PathPolygon[] pathPolygons {get;set;}
		public GraphicsPath linePath {get;set;}
		public bool drawLine {get;set;}
	}
}
