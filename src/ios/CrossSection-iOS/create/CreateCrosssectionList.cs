/*
 * Lists every render hint from CrossSectionModelFactory as a row. Each row shows a readable name
 * for the five known section kinds, or the raw hint otherwise, and the row equal to the current
 * hint is marked selected. create loads the rows once; receiveProps reloads them and redoes the
 * marks only when the hint changes.
 */
using System.Runtime.CompilerServices;
using jalrofen.view;
using ixsavo.model.crosssections;

namespace ixsavo.view.crosssections.create
{
    class CreateCrossSectionList : PortableListView<string, string>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void create()
        {
            base.create();
            RowCreated = (list, category) => new PortableCellView();
            // For example, the hint of a RectangularSolidCrossSection shows as "Rectangle", while
            // a hint with no entry shows as itself.
            RowStyled = (list, cell, renderHint, i) => cell.Text = names.TryGetValue(renderHint, out var name) ? name : renderHint;
            initializeSource();
        }

        /// <summary>The names of the kinds of section the section editor takes.</summary>
        static readonly System.Collections.Generic.Dictionary<string, string> names = new()
        {
            [new beamer.model.crosssection.RectangularSolidCrossSection().renderHint] = "Rectangle",
            [new beamer.model.crosssection.RectangularPipeCrossSection().renderHint] = "Rectangular tube",
            [new beamer.model.crosssection.RoundPipeCrossSection().renderHint] = "Round tube",
            [new beamer.model.crosssection.IBeamCrossSection().renderHint] = "I-beam",
            [new beamer.model.crosssection.CChannelCrossSection().renderHint] = "Channel",
        };

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void wireEvents()
        {
            base.wireEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handleSelectionChanged()
        {
            // Rows and cells are paired by index; a null current hint marks no row, since the
            // comparison is ordinary string equality.
            for (var i = 0; i < Cells.Length; i++) Cells[i].setSelected(Rows[i] == _currentRenderHint);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void unwireEvents()
        {
            base.unwireEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>Lists the kinds of section the section editor takes, the design's own marked.</summary>
        public void initializeSource()
        {
            // The single section uses the default key, and the rows come in the factory's order.
            setRows(default, beamer.crosssection.controller.CrossSectionModelFactory.renderHints);
            handleSelectionChanged();
        }

        private string _currentRenderHint;

        /// <summary>
        /// Stores the hint without reloading, so the marks change only when initializeSource next
        /// runs.
        /// </summary>
        public string currentRenderHint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._currentRenderHint = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void receiveProps(string currentRenderHint)
        {
            // An unchanged hint skips the reload and the reselection.
            if (this._currentRenderHint == currentRenderHint)
            {
                return;
            }
            this._currentRenderHint = currentRenderHint;
            this.initializeSource();
        }
    }
}
