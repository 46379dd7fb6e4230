using System;
using System.Collections.Generic;
using ixtaro.numerics;
using ixtaro.drawing;
using jalrofen.drawing;
using static System.Math;
using jalrofen.config;
using ixsavo.model.common;
using static ixsavo.view.beam.RangeLine;

namespace ixsavo.view.beam {
	internal class RangeLine {
		private readonly List<Range> occupations = new List<Range>();

		/// <summary>Whether the range fits on this line without covering a range already on it.</summary>
		public bool validFit(Range candidate) => !occupations.Exists(o => o.overlaps(candidate));

		/// <summary>How good a place this line is for the range: lower lines (nearer the beam) score best.</summary>
		public double fitScore(int line, Range candidate) => line + occupations.Count * 1e-3;

		public void add(Range r) => occupations.Add(r);
	}
}
