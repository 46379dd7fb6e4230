/*
 * Assigns horizontal ranges to a fixed number of lines so ranges on one line never overlap. Each
 * line is a RangeLine holding its occupied ranges; layoutOnBestLine asks every line not in
 * BlackList whether the candidate fits and what it scores, and takes the lowest-scoring fit. reset
 * empties all lines and BlackList without changing the line count.
 */
#define tvuibutton
using System;
using System.Collections.Generic;
using System.Linq;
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

namespace ixsavo.view.beam {
	internal class LineLayout {
		private List<RangeLine> lines;

		/// <summary>
		/// Indices of lines that layoutOnBestLine skips; when it holds as many entries as there are
		/// lines, every request returns -1.
		/// </summary>
		private HashSet<int> BlackList = new HashSet<int>(2);

		public LineLayout(int numberOfLines) {
			lines = numberOfLines.upTo().Select(_ => new RangeLine()).ToList();
		}

		/// <summary>Empties every line.</summary>
		public void reset() {
			// Each line is replaced by an empty one, so the count stays the same.
			lines = lines.Select(_ => new RangeLine()).ToList();
			BlackList.Clear();
		}

		public void layoutOnBestLine(out int line, Range candidate, bool add = true) {
			if (BlackList.Count == lines.Count) {
				line = -1;
				return;
			}
			var bestScore = double.MaxValue;
			var bestElement = (line: -1, score: double.MaxValue);
			for (int j = 0; j < lines.Count; j++) {
				var l = lines[j];
				if (BlackList.Contains(j)) continue;
				var validFit = l.validFit(candidate);
				var localBestScore = l.fitScore(line: j, candidate);
				if (validFit && localBestScore < bestScore) {
					bestScore = localBestScore;
					bestElement = (line: j, score: bestScore);
				}
			}
			line = bestElement.line;
			if (add && line != -1) lines[line].add(candidate);
		}
	}
}
