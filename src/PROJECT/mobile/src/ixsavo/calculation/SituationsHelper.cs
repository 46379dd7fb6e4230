/*
 * Declares an internal class with no fields, properties or methods.
 */
using jalrofen.app;
using ixsavo.model.design.loads;
using ixsavo.model.design.support;


namespace ixsavo.calculation;

internal class SituationsHelper
{
}
