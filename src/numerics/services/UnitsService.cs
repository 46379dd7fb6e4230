/*
 * Service holding one readonly AvailableUnits field, assignable only during construction.
 */
namespace jalrofen.numerics.services
{
    internal class UnitsService
    {
        private readonly AvailableUnits availableUnits;
    }
}
