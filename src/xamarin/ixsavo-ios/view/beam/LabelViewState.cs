/*
 * Per-label state that Label measures and draws from: render info, an optional cursor, screen
 * boundaries and the measured run size.
 */
using System;
using beamer.common.render;
using beamer.model.support;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.vectors;
using ixtaro.drawing;
using ixtaro.numerics;
using ixsavo.model.common;
using ixsavo.model.support;
using strings = Ixsavo.Resources.Strings;
using jalrofen.profiling;
using ixsavo.model.design.cross_section;
using beamer.common.ux;
using static System.Math;
using ixsavo.model.design.cross_section.null_cross_section;
using ixtaro.drawing.structuredtext;
using ixsavo.model.design;

namespace ixsavo.view.beam {
	internal partial class LabelViewState {
		public label_render_info labelRenderInfo;
		/// <summary>
		/// -1 means no cursor; Label.draw draws one only for values of 0 or more. rightPartWidth
		/// uses the same convention.
		/// </summary>
		public double cursorPosition = -1;
		public double? cursorWidth;

		public double rightPartWidth = -1;

		/// <summary>
		/// Screen limits that adjustCenteredLabelLocation keeps the label within.
		/// </summary>
		public double LeftScreenBoundary;
		public double RightScreenBoundary;

		public Vector textRunSize;

		public void apply(stylesheet stylesheet) {
			labelRenderInfo.stylesheet = stylesheet;
		}

        /// <summary>
        /// Centres a label of the given size between the screen boundaries narrowed to Beam.margin
        /// either side of the anchor. With boundaries 0 and 300, anchor 50, a margin of 20 and size
        /// 16: left 30, right 70, x = 30 + 20 − 8 = 42.
        /// </summary>
        public void adjustCenteredLabelLocation(ref double x, double labelSize) {
            var leftAdjustedScreenBoundary = Max(LeftScreenBoundary, labelRenderInfo.anchor.x - Beam.margin);
            var rightAdjustedScreenBoundary = Min(RightScreenBoundary, labelRenderInfo.anchor.x + Beam.margin);
            var widthOfActualSupport = rightAdjustedScreenBoundary - leftAdjustedScreenBoundary;
            x = leftAdjustedScreenBoundary + widthOfActualSupport / 2.0 - labelSize / 2.0;        
        }
    }
}
