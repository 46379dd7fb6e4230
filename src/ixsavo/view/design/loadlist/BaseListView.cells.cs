using System.Collections.Generic;
using System.Linq;
using jalrofen.config;
using ixsavo.model.design;
using ixsavo.model.design.loads;

namespace ixsavo.view.design.loadlist
{
    /// <summary>The list's cells (by the id of the load or support each shows), its styles, and how it measures and lays them out.</summary>
    internal abstract partial class BaseListView
    {
        List<(string, BaseCellView, IThingOnABeam)> cells = new List<(string, BaseCellView, IThingOnABeam)>();
        readonly stylesheets _styles = new stylesheets();
        stylesheet bgStyle;
        /// <summary>Room the cells leave in the list (negative where they overflow it), and which way a new column goes.</summary>
        double overhead, onPreviousRowOrColumn;

        /// <summary>Whether the list shows the load or support.</summary>
        protected abstract bool lists(IThingOnABeam thing);

        /// <summary>The design's loads and supports that this list shows, by id.</summary>
        IEnumerable<KeyValuePair<string, IThingOnABeam>> listModel =>
            _designViewController.model.design is BeamAnalysisFile design
                ? (design.supports ?? Enumerable.Empty<ConstraintModel>()).Cast<IThingOnABeam>()
                    .Concat(design.pointLoads ?? Enumerable.Empty<LoadModel>())
                    .Concat(design.distributedLoads ?? Enumerable.Empty<LoadModelEx>())
                    .Where(lists)
                    .OrderBy(thing => thing.id)
                    .Select(thing => new KeyValuePair<string, IThingOnABeam>(thing.id, thing))
                : Enumerable.Empty<KeyValuePair<string, IThingOnABeam>>();

        /// <summary>Each cell lays out its controls, which gives its height.</summary>
        void DoMeasure()
        {
            foreach (var (_, cell, _) in cells) cell.LayoutSubviews();
        }

        void DoLayout()
        {
            relayout();
            invalidate();
        }
    }
}
