/*
 * Overrides DiagramView's create with an empty body that never calls base.
 */
using ixsavo.view.design.plot;
using static jalrofen.app.time_point;

namespace ixsavo.view.design.diagrams;

internal class TopBendingStressDiagramView : DiagramView
{
    public override void create()
    {
    }
}
