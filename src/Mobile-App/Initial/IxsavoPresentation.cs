/*
 * Holds the app's presentation settings in one Presentation subclass: fonts, pens, colors, color
 * scales, sizes, label stylesheets and themes, most of them get-only auto-properties whose getters
 * are marked NoInlining. Get-only auto-properties and readonly fields can be assigned only during
 * construction, so each value stays fixed for the object's life once it is built. Static members
 * are shared by every instance, while the rest belong to one presentation object, and an instance
 * can be registered through the static Current setter.
 */
using Foundation;
using UIKit;
using jalrofen.app;
using jalrofen.core.drawing;
using jalrofen.core.config;
using System.Runtime.CompilerServices;
using jalrofen.core.activity;
using jalrofen.config;

namespace ixsavo.view.app
{
	class IxsavoPresentation : Presentation
	{
		/// <summary>
		/// Shared across the process; Current only writes it, so a later assignment replaces the
		/// earlier instance and assigning null clears it.
		/// </summary>
		static IxsavoPresentation _current;
		public static IxsavoPresentation Current { set => _current = value; }

		// Windowing
		public jalrofen.drawing.Font titleFont { [MethodImpl(MethodImplOptions.NoInlining)] get; }
		/// <summary>
		/// NoInlining makes the JIT keep each getter as a separate call rather than folding its
		/// body into callers, and this holds for every property below that carries it.
		/// </summary>
		public jalrofen.drawing.Font plotAxisCaptionFont { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		// Colors
		public jalrofen.drawing.Pen separatorPen { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		public jalrofen.drawing.Pen axisPen { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		public jalrofen.drawing.color tickColor { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		public jalrofen.drawing.color plotLabelColor { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		public jalrofen.drawing.color plotLineColor { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		public jalrofen.drawing.color multiPlotLineColor { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		public jalrofen.drawing.color dimensionLineColor { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		public jalrofen.drawing.color plotFillColor { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		public jalrofen.drawing.color stressDiagramArrowColor { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		public jalrofen.drawing.color iconColor { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		public jalrofen.drawing.color selectedColor { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		public jalrofen.drawing.color selectedRangeBackground { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		public jalrofen.drawing.color applicationPanelBackground { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		public jalrofen.drawing.color applicationPanelBackground2 { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		public jalrofen.drawing.color editableLabelBackgroundAlpha { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		/// errorStyle belongs to each instance, unlike the static editableLabelStyle,
		/// readOnlyLabelStyle and infoOnlyLabelStyle further down.
		/// </summary>
		public jalrofen.config.stylesheet errorStyle { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		public jalrofen.core.config.color_scale blue { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		/// These color scales are readonly fields rather than properties like blue: they are read
		/// directly, with no getter call, and can be set only in a constructor.
		/// </summary>
		public readonly jalrofen.core.config.color_scale black;
		public readonly jalrofen.core.config.color_scale orange;
		public readonly jalrofen.core.config.color_scale darkModeForeground;

		public double SqueezedRowHeight {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public jalrofen.drawing.color blue1 {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
		public jalrofen.drawing.color blue2 {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public double separatorPadding {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		/// <summary>
		/// Private per-instance inch values; the public diagramLabelHeight, diagramSpacing and
		/// diagramHeight below are static, so they are separate storage shared by all instances.
		/// </summary>
		readonly double diagramHeightInches;
		readonly double diagramSpacingInches;
		readonly double diagramLabelHeightInches;

		/// <summary>
		/// A static get-only auto-property can be assigned only in a static initializer or static
		/// constructor, so it holds one value for the whole type.
		/// </summary>
		public static double
			diagramLabelHeight {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public static double
			diagramSpacing {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public static double
			diagramHeight {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public static double
			largeDiagramHeight {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public double panelWidthXSmall {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public double panelWidthSmall {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public double panelWidthLarge {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public static jalrofen.config.stylesheet
			editableLabelStyle {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public static jalrofen.config.stylesheet
			readOnlyLabelStyle {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public static jalrofen.config.stylesheet
			infoOnlyLabelStyle {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		/// <summary>
		/// A nested class with no access modifier is private, so only code inside
		/// IxsavoPresentation can reach these colors; coolBlack and chineseBlack are narrower still
		/// and are visible only within this nested class.
		/// </summary>
		static class blue_black_palette
		{
			public static readonly jalrofen.drawing.color
				celticBlue, celticBlueMod,
				cobaltBlue, darkCerulean;
			static readonly jalrofen.drawing.color
				coolBlack, chineseBlack;
		}

		public double largeEditorArea {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public jalrofen.drawing.color darkThemeBackground {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
		/// <summary>
		/// warnColor can be read from outside, while errorColor stays private to this class.
		/// </summary>
		public readonly jalrofen.drawing.color warnColor;
		readonly jalrofen.drawing.color errorColor;

		/// <summary>
		/// Because this is an override, code holding a plain Presentation reference gets this
		/// getter's value; blueTheme and darkThemeAlpha below are not overrides, so reading them
		/// needs an IxsavoPresentation reference.
		/// </summary>
		public override
			jalrofen.core.config.theme lightThemeAlpha {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public jalrofen.core.config.theme blueTheme {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public jalrofen.core.config.theme darkThemeAlpha {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public override
			activity_props activityProps {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public IxsavoPresentation ()
		{
		}

		public bool useDesktopWorkflow { [MethodImpl (MethodImplOptions.NoInlining)] get; }

		public bool isHorizontalPhoneWithRightEdgeNumpad { [MethodImpl (MethodImplOptions.NoInlining)] get; }
	}
}
