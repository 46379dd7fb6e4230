/*
 * Shows one button for each measurement type that has more than one unit, labelled with the type
 * name in lower case and the current unit's display text. A tap moves that type to its next unit,
 * wrapping at the end. A change of length also moves area, volume, inertia and length6 to the
 * units whose conversion is the matching power of the new length conversion, if such units exist.
 * The buttons are then relabelled and OnUnitsChanged is raised with the updated settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ixtaro.numerics;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.settings
{
  /// <summary>The user's units: a button per measurement type shows its unit; a tap moves it to the type's next unit.</summary>
  internal class UnitsSettingsView : PortableGroupView
  {
    LightweightUserUnitsFacade currentUnits = LightweightUserUnitsFacade.createDefaults();
    readonly Dictionary<MeasurementType, PortableButton> buttons = new Dictionary<MeasurementType, PortableButton>();

    public event Action<LightweightUserUnitsFacade> OnUnitsChanged;
    public LightweightUserUnitsFacade units { set { currentUnits = value; showUnits(); } }

    public override void create()
    {
      foreach (var type in Units.measurementTypeToUnits.Keys.Where(t => Units.measurementTypeToUnits[t].Count > 1)) {
        add(buttons[type] = new PortableButton { onClick = _ => nextUnit(type) });
      }
      showUnits();
    }

    void nextUnit(MeasurementType type)
    {
      var all = Units.measurementTypeToUnits[type].Keys.ToList();
      // If the current unit is not in the list, IndexOf returns -1 and the first unit is chosen;
      // from the last unit the index wraps to 0.
      currentUnits = currentUnits.withUnit(type, all[(all.IndexOf(currentUnits.unitInfo(type)) + 1) % all.Count]);
      if (type == MeasurementType.length) followLength();
      showUnits();
      OnUnitsChanged?.Invoke(currentUnits);
    }

    /// <summary>The quantities made of lengths take the length's unit: with cm, areas in cm², volumes in cm³, inertias in cm⁴ (where the type has that unit).</summary>
    void followLength()
    {
      // A unit without a known conversion counts as 1, the same as the reference unit.
      static double conversion(unit_info_data unit) => unit.ReferenceConversion.hasValue(out var c) ? c : 1;
      var length = conversion(currentUnits.unitInfo(MeasurementType.length).data!.Value);
      // Example: a length conversion of 0.01 matches an area unit of 0.0001, since 0.0001 / 0.01²
      // − 1 is 0. If several units match, the last one wins.
      foreach (var (type, power) in new[] { (MeasurementType.area, 2), (MeasurementType.VOLUME, 3), (MeasurementType.inertia, 4), (MeasurementType.length6, 6) })
        foreach (var unit in Units.measurementTypeToUnits[type].Values.Where(u => Math.Abs(conversion(u) / Math.Pow(length, power) - 1) < 1e-9))
          currentUnits = currentUnits.withUnit(type, unit.key);
    }

    void showUnits()
    {
      foreach (var (type, button) in buttons)
        button.text = type.ToString().ToLower() + ": " + Units.measurementTypeToUnits[type][currentUnits.unitInfo(type)].Display;
    }

    public override void LayoutSubviews()
    {
      var i = 0;
      foreach (var button in buttons.Values)
        button.frame = new rectangle(12, 8 + i++ * 56, bounds.width - 24, 48);
    }

    public double desiredHeight => 8 + buttons.Count * 56;
  }
}
