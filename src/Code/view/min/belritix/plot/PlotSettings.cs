/*
 * Defines a plot's appearance settings as a record. It covers fill texture toggles, sign suffixes,
 * colours, axis and line pens, captions, the zero and label toggles, and the text settings for
 * ruler, load and general labels. Because it is a record, callers change it through copies made
 * with "with" rather than by mutating a shared instance.
 */
using ixsavo.config;
using ixsavo.view.design.cnx;
using ixsavo.view.design.diagrams;
using ixsavo.view.design.labels;


using beamer.common.render;
using jalrofen.drawing;
using ixtaro.interval;
using ixtaro.numerics;
using ixtaro.units;
using ixtaro.units.measurements;
using ixsavo.service;
using ixsavo.view.design;
using shg;
using ixtaro.drawing.structuredtext;
using jalrofen.vectors;

namespace ixsavo.view.min.plot;

internal partial record PlotSettings
{

public bool lineFillTextureEnabled { get; set; } = false;
public bool lineFillTexturePositive { get; set; } = false;
/// <summary>
/// By default only negative fills are textured, and even that applies only once texturing as a
/// whole is enabled.
/// </summary>
public bool lineFillTextureNegative { get; set; } = true;
public bool lineFillTextureArrowHeads { get; set; } = false;
public string positiveSuffix { get; set; } = "";
public string negativeSuffix { get; set; } = "";
public color captionColor { get; set; } = HTMLColors.Black;
public color subcaptionColor { get; set; } = new hlsl(
                                             hlsl.relative.hscale_positive(
                                             hlsl.relative.ThirdDegree,
                                             hlsl.relative.Achromatic));
public color? fillColor { get; set; } = null;
public color tickLineColor { get; set; } = new hlsl(
	hlsl.relative.hscale_positive(hlsl.relative.SecondDegree,
	hlsl.relative.FullSaturation)).nanometers(600);
public Pen axisPen { get; set; } = SolidPen.Default(
	new hlsl(
		hlsl.relative.hscale_positive(
		hlsl.relative.ThirdDegree,
		hlsl.relative.Achromatic)),
	0.81m);
public Pen linePen { get; set; } = new SolidPen(
	Brushes.Black, 0.81m);
public string caption { get; set; } = "";
public string subcaption { get; set; } = "";
public StructuredText structuredCaption { get; set; } =
	StructuredText.Empty;

/// <summary>
/// Both toggles start on. The label renderer draws zero labels when both are on, or when only
/// zeroes are on and the unit name is listed.
/// </summary>
public bool enableZeroes { get; set; } = true;
public bool enableLabels { get; set; } = true;
/// <summary>
/// A new object is built on every read. It uses a 10-point font converted and scaled by the design
/// width ratio, with the axis pen as stroke.
/// </summary>
public beamer.common.render.label_settings rulerLabelSettings => new beamer.common.render.label_settings
{
	stroke = axisPen,
	kern = 0.381m,
	font = new Font()
	{
		weight = Font.Weight.Regular,
		size =
			Font.Size
			.NewPoints(10)
			.ToArchimedianPoints()
			.scale(DisplayProfile.designWidth_mm /
			639.3543828015286m)
	}
};
/// <summary>
/// Built the same way as the ruler settings, but with a 6-point font.
/// </summary>
public beamer.common.render.label_settings loadLabelSettings => new beamer.common.render.label_settings
{
	stroke = axisPen,
	kern = 0.381m,
	font = new Font()
	{
		weight = Font.Weight.Regular,
		size =
			Font.Size
			.NewPoints(6)
			.ToArchimedianPoints()
			.scale(DisplayProfile.designWidth_mm /
			639.3543828015286m)
	}
};
/// <summary>
/// Static, and rebuilt on each read. The pen width and kern are both 0.381, and the font is the
/// default scaled to 10/12.
/// </summary>
public static label_settings defaultLabelSettings => new label_settings
{
	stroke = new SolidPen(Brushes.Black, 381m / 1000),
	kern = 381m / 1000,
	font = Font.Default.scale(10m / 12)
};
/// <summary>
/// Each record instance gets its own copy taken from the static default when it is created.
/// </summary>
public beamer.common.render.label_settings labelSettings { get; set; } = defaultLabelSettings;
}
