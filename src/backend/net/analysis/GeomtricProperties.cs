using beamer.geometric_properties;
using beamer.model.shape;
using jalrofen;
using jalrofen.drawing.primitives;
using jalrofen.drawing.shapes;
using ixsavo.api.NET;
using ixsavo.config;
using ixsavo.model.analysis;
using ixsavo.model.design;
using jalrofen.drawing;
using jalrofen.matrix;
using jalrofen.model.contract.all;
using jalrofen.shapes;
using beamer.geometric_properties.strength;
using jalrofen.error;
using beamer.model.crosssection;
using static jalrofen.serialize;
using static jalrofen.deserialize;
using static jalrofen.readers.reader;
using static jalrofen.services.services;
using static jalrofen.drawing.shapes.cartesianPointsFactory;
using static beamer.geometric_properties.strength.simple_section_strength;
using numbers;
using jalrofen.model.artifact.irregular;
using jalrofen.generics;
using ixtaro.numerics;
using ixtaro.numerics.matrix;
using beamer.model.crosssection.geometries;
using static ixtaro.numerics.NumberFactory;
using static ixtaro.numerics.NumericValue;
using static beamer.model.crosssection.geometries.enums;
using static beamer.geometric_properties.geometry_functions;
using static beamer.model.shape.enums;
using ixsavo.crosssection;
using beamer.geometric_properties.strength.section;
using ixsavo.model.calculation;
using jalrofen.drawing.primitives.curve;
using ixsavo.model.strength;
using Point = jalrofen.drawing.primitives.point;


namespace ixsavo.analysis
{
}
