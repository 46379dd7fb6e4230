/*
 * Builds the available-units table when constructed, from configuration. It first adds either the
 * configured units for one measurement type or, when none are configured, the built-in pressure,
 * moment, density and volume lists. User-defined units are added next, and the configured removals
 * are applied last.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using jalrofen.app;
using jalrofen.config;
using jalrofen.primitive;
using jalrofen.services;
using static ixtaro.numerics.AvailableUnitsHelper;

namespace ixtaro.numerics.services
{
    internal class UnitsService
    {
        // ReSharper disable once CollectionNeverQueried.Local
        private readonly AvailableUnits availableUnits;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UnitsService()
        {
            availableUnits = new AvailableUnits();

            // All configured units go under the single MEASUREMENT_TYPE parsed from the
            // configuration string, each pushed under its criteria.
            if (ecfaConfiguration!.availableUnits != null)
            {
                var measurementType = ((string)ecfaConfiguration.availableUnits!.MEASUREMENT_TYPE).to_value<MeasurementType>();

                foreach (var unit in ecfaConfiguration.availableUnits!.units!)
                {
                    availableUnits[measurementType, unit.criteria].push(unit.key);
                }
            }
            else
            {
                registerUnits(MeasurementType.PRESSURE, PressureUnits.All);
                registerUnits(MeasurementType.MOMENT, MomentUnits.All);
                registerUnits(MeasurementType.MASS_V_DENSITY, MassVolumeDensityUnits.All);
                registerUnits(MeasurementType.VOLUME, VolumeUnits.All);
            }

            if (ecfaConfiguration.userDefinedUnits != null)
            {
                foreach (var unitInfoData in ecfaConfiguration.userDefinedUnits)
                {
                    // Registers the unit with Units first, so the global lookups know it, then
                    // pushes its key under its measurement type and family. If either of those is
                    // missing, .Value throws.
                    Units.registerCustomUnit(unitInfoData);
                    var units = availableUnits[unitInfoData.measurementType!.Value, unitInfoData.Family!.Value];
                    units.push(unitInfoData.key);
                }
            }

            // Removals run last, so they also clear keys pushed by the steps above.
            if (ecfaConfiguration.removedSystemUnits != null)
            {
                foreach (var (unitType, unit) in ecfaConfiguration.removedSystemUnits)
                {
                    this.availableUnits[unitType, unit].Clear();
                }
            }
        }
    }
}
