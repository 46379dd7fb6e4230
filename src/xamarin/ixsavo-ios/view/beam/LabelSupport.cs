using System;
using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common.render;

namespace ixsavo.view.beam {
	/// <summary>Whether a label's cursor shows.</summary>
	internal enum modality { show, hide }

	/// <summary>The faces a label style offers.</summary>
	internal enum fonts { regular, italic, bold }

	/// <summary>Draws a label's icon (the load's symbol) before its text, in a square as tall as the label's font.</summary>
	internal class FunctionIconRenderer {
		readonly Action<IGraphics, label_settings, Vector, Vector> render;
		public FunctionIconRenderer(Action<IGraphics, label_settings, Vector, Vector> render) { this.render = render; }

		public Vector run__size(IGraphics g, label_settings settings) {
			var h = settings.Font?.size ?? 0;
			return new Vector(h, h);
		}

		public void draw(IGraphics g, label_settings settings, Vector location) => render(g, settings, location, run__size(g, settings));
	}

	/// <summary>The screen span a label's text and cursor take, and the room the cursor adds to it.</summary>
	internal struct SetScreenBoundariesOnLabelResult {
		public double LeftScreenBoundary, RightScreenBoundary;
		public Vector RequiredSpace;
		public SetScreenBoundariesOnLabelResult(bool isClickable, Vector requiredSpace) {
			LeftScreenBoundary = double.NegativeInfinity;
			RightScreenBoundary = double.PositiveInfinity;
			RequiredSpace = isClickable ? requiredSpace : Vector.zero;
		}
	}

	/// <summary>A label's style, or just the font to set it in.</summary>
	internal class StylesheetOrFont {
	}

	internal class StylesheetType : StylesheetOrFont {
		public readonly Font font;
		public StylesheetType(Font font) { this.font = font; }
	}

	/// <summary>The margin kept between a label and the beam's ends.</summary>
	internal static class Beam {
		public const double margin = 4;
	}
}
