/*
 * Carries the colours, pens and text stylesheets the beam view draws with. Most settings are
 * write-only properties over private fields, and the pens are built on each read from those
 * fields, so a change shows on the next read. Being a struct, it is copied on assignment: setting
 * a property on a copy leaves the original unchanged. The four-argument constructor first resets
 * every field to its default and then sets a frame member's colour, pen customisers and opacity.
 */
using beamer.common.render;
using beamer.model.material;
using jalrofen.config;
using jalrofen.drawing;
using ixtaro.drawing;
using ixsavo.model.common;
using ixsavo.model.design.settings;

namespace ixsavo.view.beam {
    internal struct beam_view_stylesheet {
		bool _isSimplified;
		bool _drawBoundingBoxes;
		double _loadIconThickness;
		bool _drawGrayedOutLabels;
		color _loadColor;
		color? _beamWeightColor;
		double? _beamWeightThickness;
		color _supportLoadColor;
		color _supportColor;
		color _selectedLoadColor;
		color _boundingBoxColor;
		stylesheet _small;
		stylesheet _largeSelected;
		stylesheet _largePreselected;
		stylesheet _largeUnselected;
		stylesheet _title;
		stylesheet _smallReadOnly;
		stylesheet _largeReadonly;
		double? _whitening;
		material_style? _styleOverride;
		Pen _crossSectionlessBeam;
		Pen _deflectionLine;
		bool _centerBeam;
		Pen _verticalLinePen;
		Pen _horizontalLine;

		public bool isSimplified { set { _isSimplified = value; } }
		public bool drawBoundingBoxes { set { _drawBoundingBoxes = value; } }
		public double loadIconThickness { set { _loadIconThickness = value; } }
		public bool drawGrayedOutLabels { set { _drawGrayedOutLabels = value; } }
		public color loadColor { get => _loadColor; set { _loadColor = value; } }
		public color? beamWeightColor { set { _beamWeightColor = value; } }
		public double? beamWeightThickness { set { _beamWeightThickness = value; } }
		public color supportLoadColor { set { _supportLoadColor = value; } }
		public color supportColor { set { _supportColor = value; } }
		public color selectedLoadColor { set { _selectedLoadColor = value; } }
		public color boundingBoxColor { set { _boundingBoxColor = value; } }

		/// <summary>
		/// A new pen from the load colour and icon thickness on each read; until set, both hold
		/// their defaults.
		/// </summary>
		public Pen loadIconPen => Drawing.pen(_loadColor, _loadIconThickness);
		/// <summary>
		/// Same pen as loadIconPen.
		/// </summary>
		public Pen beamWeightPen => loadIconPen;
		/// <summary>
		/// Thickness scales with the drawing width as Drawing.width / 320, so a width of 640 gives
		/// 2.
		/// </summary>
		public Pen nonInteractiveSupportLoadPen => Drawing.pen(_supportLoadColor, Drawing.width / 320.0 * 1.0);
		/// <summary>
		/// Fixed thickness of 1.5 in the support colour.
		/// </summary>
		public Pen supportIconPen => Drawing.pen(_supportColor, 1.5);
		public Pen ThickerDraggedPen => Drawing.pen(color.black, 1.5);

		public stylesheet small { get => _small; set { _small = value; } }
		public stylesheet largeSelected { get => _largeSelected; set { _largeSelected = value; } }
		public stylesheet largePreselected { get => _largePreselected; set { _largePreselected = value; } }
		public stylesheet largeUnselected { get => _largeUnselected; set { _largeUnselected = value; } }
		public stylesheet title { set { _title = value; } }
		public stylesheet smallReadOnly { get => _smallReadOnly; set { _smallReadOnly = value; } }
		public stylesheet largeReadonly { set { _largeReadonly = value; } }
		public double? whitening { set { _whitening = value; } }
		public material_style? styleOverride { set { _styleOverride = value; } }

		public Pen crossSectionlessBeam { get => _crossSectionlessBeam; set { _crossSectionlessBeam = value; } }
		public Pen deflectionLine { set { _deflectionLine = value; } }
		public bool centerBeam { set { _centerBeam = value; } }
		/// <summary>Whether loads pointing up are drawn under the beam (as pushing it) rather than above it.</summary>
		public bool drawsNegativeLoadsBelowBeam { get; set; }
		/// <summary>What the result labels are written on.</summary>
		public SolidBrush labelFillBrush => new SolidBrush(color.white);
		public Pen verticalLinePen { set { _verticalLinePen = value; } }
		public Pen horizontalLine { get => _horizontalLine; set { _horizontalLine = value; } }

		/// <summary>A frame member's style: the colour, the pen for its line at a thickness, the pen for its deck, and its opacity.</summary>
		public beam_view_stylesheet(color premodeledMomentColor, System.Func<double, System.Func<IGraphics, Pen, Pen>> frameElevationCustomizer,
			System.Func<Pen, Pen, Pen> deckImpressionCustomizer, double opacity) : this() {
			// The : this() call zeroes every field first, since a struct constructor must assign
			// all of them before the auto-properties are set.
			this.premodeledMomentColor = premodeledMomentColor; this.frameElevationCustomizer = frameElevationCustomizer;
			this.deckImpressionCustomizer = deckImpressionCustomizer; this.opacity = opacity;
		}
		/// <summary>
		/// Get-only auto-properties, set only by the four-argument constructor.
		/// </summary>
		public color premodeledMomentColor { get; }
		public System.Func<double, System.Func<IGraphics, Pen, Pen>> frameElevationCustomizer { get; }
		public System.Func<Pen, Pen, Pen> deckImpressionCustomizer { get; }
		public double opacity { get; }
    }
}
