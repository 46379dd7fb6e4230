using jalrofen.drawing;
using jalrofen.vectors;
using ixsavo.view.render;

namespace beamer.common.render
{
	/// <summary>Places a label's text in its box, with no frame around it.</summary>
	static class noframe_label_position
	{
		public static void renderStringIn(text_settings settings, Vector location, Vector size, IG graphicsLayer, ixsavo.view.beam.loads.label_render_type renderType) =>
			settings.advancingOrigin(render_as_input: renderType == ixsavo.view.beam.loads.label_render_type.input).renderStringIn(location, size, graphicsLayer.bitmap());
	}
}

namespace beamer.common.render.underlay_overlay
{
	/// <summary>A label's underlay: the box it is written on, filled with the given colour.</summary>
	class settings
	{
		readonly IGraphics g;
		readonly color color;
		readonly rectangle box;
		settings(IGraphics g, color color, rectangle box) { this.g = g; this.color = color; this.box = box; }

		public static settings create(IGraphics g, color color, label_settings label, Vector location, Vector size) =>
			new settings(g, color, new rectangle(location, size).Outset(label.PaddingX, label.PaddingY, label.PaddingX, label.PaddingY));

		public void render() => g.fill_round_rectangle(box, 3, color.withAlpha(0.15));
	}
}
