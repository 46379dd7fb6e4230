using ixsavo.model;
using ixsavo.model.design;
using ixsavo.model.equations;
using jalrofen.config;
using ixsavo.model.calculation;
using ixsavo.model.plots;
using ixsavo.crosssection;
using ixsavo.model.solver;
using static ixsavo.analysis.PrimitiveSolverInput;
using ixtaro.numerics;
using ixtaro.frame.model;
using static ixsavo.analysis.Spans;
using ixsavo.model.DA;
using ixsavo.dao;
using ixsavo.model.design.loads;
using jalrofen.app;
using ixsavo.model.design.state;
using ixtaro.numerics.vector;
using ixtaro.numerics.matrix;
using ixsavo.analysis.support;
using ixsavo.analysis.uncertain;
using beamer.model.crosssection;
using jalrofen.drawing.primitives;
using jalrofen.json_serialization;
using static jalrofen.json_serialization.JYson;
using ixsavo.model.analysis.analyses;
using ixtaro.services;
using jalrofen.charts.xy;

namespace ixsavo.analysis
{
}
