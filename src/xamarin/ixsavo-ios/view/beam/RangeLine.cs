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
	}
}
