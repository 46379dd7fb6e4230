/*
 * Draws the label text for a stack of plot layers onto one graphics surface. A layer gets labels
 * when both labels and zeroes are enabled, or when zeroes are enabled and its unit name is in the
 * given set. One pass writes each such layer's subcaption near the end of its X path. A second
 * pass writes a "name(0) = value" pair, and sometimes a caption, for each such layer. In that pass
 * a region layout gathers the caption boxes, and the value position is clamped to that layout's
 * boundaries. Local helpers place text using the model's normalized X path, Y path and axis.
 */
using System.Collections.Generic;
using System.Linq;
using beamer.common.render;
using jalrofen.drawing;
using jalrofen.vectors;
using ixtaro.numerics;
using ixtaro.numerics.fftengines.arpack;
using ixtaro.numerics.fftengines.scalars;
using ixtaro.numerics.matrixbuilders.beamarcs;
using ixtaro.numerics.matrixbuilders.cantilever;
using ixtaro.numerics.solver;
using ixtaro.parallel;
using ixtaro.strings;
using ixtaro.units;
using ixtaro.units.measurements;
using ixsavo.view.beam;
using ixsavo.view.design.diagrams;
using shg;
using shg.structuredtext_beamer;
using System.Diagnostics.CodeAnalysis;
using static ixtaro.units.unit_system;
using ixtaro.crosssection;
using LinearAlgebra;
using ixsavo.input.lang.parser.ast;
using ixsavo.model.db;
using ixtaro.app;
using ixsavo.input.io;

namespace ixsavo.view.min.plot;

internal static partial class PlotRender
{

public static void renderLabels(
	IGraphics g,
	(PlotView plot, int layer, bool drawRightSideCaption)[
		] layers,
	HashSet<string> zeroLabels,
	layout_options layout,
	render_state[] layerStates
	)
{
	// The surface size is read before anything is drawn and is used later to build the canvas
	// boundaries for the collision layout.
	var size = g.size;

	preloadLabels(
			g,
			 layers,
			 layerStates,
			 drawRightSideCaption: false);

	// This iterator is lazy. measureArrow runs once for each qualifying layer, and only when the
	// sorting loop below enumerates it. Because && binds tighter than ||, a layer with
	// enableZeroes false never qualifies.
	IEnumerable<((PlotView, int, bool), PlotSettings, plot_view_options, plot_view_model, Vector)>
		getLabelMeasurements(IGraphics g, render_state[] layerStates)
	{
		foreach (var t in
		         from tuple
			         in layers
		         let layerState = layerStates[tuple.layer]
		         let settings = layerState.settings
		         let options = layerState.options
		         let model = layerState.plot_model
		         where
			         settings is { enableLabels: true, enableZeroes: true } ||
			         settings is { enableZeroes: true } &&
			         zeroLabels.Contains(model.unitSemantic)
		         select
			         (tuple, settings, options, model, measureArrow(
				         g,
				         model,
				         settings
			         )))
		{
			yield return t;
		}
	}

	void drawLabelArrow((PlotView, int, bool) tuple,
		PlotSettings settings,
		plot_view_options options,
		plot_view_model model,
		Vector module
		)
	{
		// Writes the subcaption at the X path end point, moved by the arrow vector. On an inverted
		// axis the text is anchored right and the vector is negated. The vector is halved when the
		// X path has more than two entries. For example, a vector of (4,2) on an inverted axis
		// with a 3-entry path adds (-2,-1).
		Label arrowText;
		var diagramCaption = settings.subcaption;

		var renderString = diagramCaption;
		arrowText = new TextLabel(renderString, settings.labelSettings);
		arrowText.alignment = options.invertedAxis ? Label.anchor.Right : Label.anchor.Left;
		module *= options.invertedAxis ? -1 : 1;
		var labelPosition = model.plotXEndPoints;
		if (model.normalizedXPath.length > 2)
			module *= 0.5m;
		labelPosition += module;
		g.write(labelPosition,
			arrowText);
	}

	// Item1.Item2 is the layer index, so subcaptions are written from the highest layer index down
	// to the lowest.
	foreach (var a in
	         from t in
		         getLabelMeasurements(g, layerStates)
	         orderby t.Item1.Item2 descending
	         select t
	        )
	{
		drawLabelArrow(a.Item1,
			a.Item2,
			a.Item3,
			a.Item4,
			a.Item5);
	}

	CollageDescriptor collage = new CollageDescriptor();
	var boundaries = g.canvas(size);
	// The list pattern matches only when layerStates has exactly two entries, the first with a
	// negative model sign and the second with a positive one.
	bool invertLayerForCollage =
		layers.Length>=2 &&
		layerStates is[{ plot_model.sign: < 0 },{ plot_model.sign: > 0 }];
	if (invertLayerForCollage)
		collage.invertLayers = true;
	// Collects the boxes of the captions written in the loop below. Value positions are then
	// clamped to its boundaries.
	RegionLayout collisionSet = new RegionLayout(boundaries, collage);

	foreach (var (tuple, layer, drawRightSideCaption) in layers)
	{
		var layerState = layerStates[layer];
		var settings = layerState.settings;
		var options = layerState.options;
		var model = layerState.plot_model;
		if (settings is { enableLabels: true, enableZeroes: true } ||
		    settings is { enableZeroes: true } &&
		    zeroLabels.Contains(model.unitSemantic))
		{
			var module = measureArrow(
					g,
					model,
					settings);
			(Label nameText, Label valText) = getZeroLabels(
				model,
				settings,
				options);
			var nameTextMeasurement = g.measure(nameText);
			var valTextMeasurement = g.measure(valText);
			var nameTextPosition = options
					.invertedAxis ?
				layoutForInvertedPlot(
					model,
					module,
					layout,
					nameTextMeasurement.
						size) :
				layoutForDefaultPlot(model,
					module,
					nameTextMeasurement.
						size);
			// The value label sits one value-text height, rounded up, from the name label,
			// perpendicular to the arrow vector.
			var valTextPosition = nameTextPosition +
			                      module.rotateNinetyDegrees().withMagnitudeOf(
				                      valTextMeasurement.size.height.ceil());

			{
				// The extra caption is considered only for X paths with more than two entries. It
				// is drawn only for layers flagged for a right-side caption, and only when it
				// fits.
				if (model.normalizedXPath.length > 2)
				{
					bool showRefText = false;
					Label refText = new TextLabel(settings.caption, settings.labelSettings);
					// When the two layers were found with opposite signs, the caption position is
					// mirrored across the layout's X axis.
					var refTextPosition =( invertLayerForCollage ? valTextPosition.reflect(layout.axisX) :valTextPosition);
					if (drawRightSideCaption)
					{
						var endpoints = layout.boundaries.hclipping(nameTextPosition.x,
							valTextPosition.x);
						var bounds =
							new jalrofen.drawing.rectangle(
								endpoints.vertices(),
								layout.boundaries.
									yvertices());
						var desiredSize = g.measure(refText)
							.size
							.expanded(new size<jalrofen.vectors.scalar>(
								      10.0m,
								      10.0m));
						// The caption needs 10 units of room beyond its measured size in each
						// direction, and the comparisons are strict, so an exact fit is not drawn.
						if (   bounds.width > desiredSize.width
						    && bounds.height > desiredSize.height)
						{
							g.write(refTextPosition, refText);

							showRefText = true;
						}
					}

					if (showRefText)
					{
						var refBounds =
							new jalrofen.drawing.rectangle(
								measure:g.measure(refText),
								refTextPosition
							);
						// The caption's half-line is always added to the collision set. Its full
						// box is added only for a right-side caption in an inverted collage.
						collisionSet.insert(
							refBounds.halfline());
						if (drawRightSideCaption & invertLayerForCollage)
						{
							collisionSet.insert(
								refBounds);
						}

						// After clamping, the name text is written at the clamped position and the
						// value text one perpendicular step back. The continue then skips the
						// default writes below.
						valTextPosition = valTextPosition.clamp(
							collisionSet.boundaries);
						g.write(
							valTextPosition,
							nameText);
						g.write(
							valTextPosition - module.rotateNinetyDegrees(),
							valText);
						continue;
					}
				}

				{
					// This is the default placement, used whenever no caption was written for this
					// layer.
					g.write(nameTextPosition, nameText);
					g.write(valTextPosition, valText);
				}
			}
		}
	}

	/**
		Naturally, because of the  lack of complete information on text layout
	at this stage, the end result of this operation may be rather nondeterministic.
	*/
	Vector layoutForDefaultPlot(plot_view_model model, Vector arrowmodulate,
		Vector textSize)
	{
		// Orders the axis entries by their distance from the first X path point and takes the
		// first distinct one. Its perpendicular offset, sized to the text height, is compared with
		// the X-to-Y offset. The arrow vector is added twice when the two are parallel, otherwise
		// once.
		var axialPath = model.normalizedAxis;
		var distSort = (axialPath -
			        model.normalizedXPath[0]).mag().indexSort();
		var nearest =
			new ixtaro.numerics.NumericVector(
				axialPath, distSort).
				distinct();
		var closest = nearest[0];
		Vector labelToXPad()
		{
			var zpad =
				(closest.subtract(
					model.normalizedXPath[0]))
				.rotateNinetyDegrees().
				withMagnitudeOf(textSize.height.floor());
			return zpad;
		}

		Vector labelToXYpad()
		{
			var zypad =
				model.normalizedXPath[0].subtract(
					model.normalizedYPath[0]).
				withMagnitudeOf(textSize.height);
			return zypad;
		}

		var zpad = labelToXPad();

		var nameTextPosition = model.normalizedXPath[0].add(
			arrowmodulate *
			(labelToXYpad().isParallelBy(zpad) ? 2 : 1));
		return nameTextPosition;
	}

	Vector layoutForInvertedPlot(plot_view_model model, Vector arrowmodulate,
		layout_options layout, Vector textSize)
	{
		// The inverted layout is the default position mirrored across the layout's X axis.
		return layoutForDefaultPlot(model, arrowmodulate, textSize)
		       .reflect(layout.axisX);
	}

	(Label nameText, Label valText) getZeroLabels(
		plot_view_model model,
		PlotSettings settings,
		plot_view_options options)
	{
		// Both labels use the ruler label settings. For a unit name "N", the name label reads
		// "N(0) = ", and the value label is the model's ymin, converted to user units and then
		// formatted.
		var format = settings.rulerLabelSettings;
		return (new TextLabel(
				$"{model.unitSemantic}(0) = ",
				format),
			new TextLabel(
				$"{options.notation.Format(options.userUnits.extract(model.ymin))}",
				format));
	}
}
}
