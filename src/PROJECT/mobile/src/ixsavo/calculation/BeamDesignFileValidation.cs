/*
 * Declares an internal static class with no members, so no check or change of a design file runs
 * through it.
 */
using beamer.model.geometry;
using jalrofen.app;
using jalrofen.config;
using jalrofen.dependency_validation;
using numericvector;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.design.support;
using ixsavo.model.equations;
using static ixsavo.model.design.loads.LoadModelExExtensions;
using static ixsavo.model.design.loads.LoadModelExtensions;


namespace ixsavo.calculation;

internal static class BeamDesignFileValidation
{

}
