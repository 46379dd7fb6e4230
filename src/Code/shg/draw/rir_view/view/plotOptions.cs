/*
 * Holds per-plot display options: units, number notation, axis inversion and an optional absolute
 * value.
 */
namespace ixsavo.view.min.plot;

internal class plot_view_options
{
public jalrofen.config.LightweightUserUnitsFacade userUnits;
public jalrofen.app.number_display_formatting notation;
public bool invertedAxis = false;
public double? abs = null;
}
