#define tvuibutton
using System;
using ixtaro.numerics;
using jalrofen.drawing;
using jalrofen.config;
using ixtaro.drawing;
using jalrofen.vectors;
using static System.Math;
using static ixsavo.view.beam.RangeLine;
using beamer.model.design;
using beamer.common.render;
using ixtaro.model;
using beamer.common.results;
using beamer.model;
using beamer.common.ux;
using ixsavo.model.common;
using ixsavo.model.support.results;
using ixsavo.model.design.cross_section;
using ixtaro.drawing.structuredtext;
using testable;
using ixsavo.model.design.cross_section.null_cross_section;
using jalrofen.profiling;
using static ixsavo.view.beam.LengthLabelLayoutView;

namespace ixsavo.view.beam {
	internal class LabelLayout : LineLayout {
		readonly double ExpectedLabelHeight = 15;

		double SpacingBetweenLabels => ExpectedLabelHeight / 2;

		public LabelLayout(int numberOfLines) : base(numberOfLines) {
		}
	}
}
