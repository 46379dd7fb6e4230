/*
 * A card that draws one load combination: its id as a caption at the top left and, under it, a
 * non-interactive BeamView that shows the combination's loads grouped by kind. create must run
 * before setModel or style, because both use the nested beam view. The embedded flag halves the
 * padding around the beam.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using aldador;

using micro;
using static micro.core;

using jalrofen;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.portableUI;
using jalrofen.view;

using jalrofen.app;

using jalrofen.shapes;
using jalrofen.vectors;
using jalrofen.core.config;

using ixsavo.core.config;
using ixsavo.feasibility;
using ixsavo.model.calculation;
using ixsavo.model.definitions;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.solver;
using ixsavo.protocol.calculation;
using ixsavo.view.beam;
using ixsavo.view.beam.controller;
using ixsavo.view.design.controller;

using ixtaro.system.async;
using CoreGraphics;

using real = micro.rational;

namespace ixsavo.view.design.editor
{
    class CombinationCard : APortableView
    {
        BeamDesignViewController _controller;
        load_combination _model;
        BeamView beamView;
        bool _embedded;
        public BeamDesignViewController controller { [MethodImpl(MethodImplOptions.NoInlining)] set => _controller = value; }
        /// <summary>
        /// This is null until setModel runs; until then, paint shows an empty caption.
        /// </summary>
        public load_combination model { get => _model; [MethodImpl(MethodImplOptions.NoInlining)] private set => _model = value; }
        public bool embedded { [MethodImpl(MethodImplOptions.NoInlining)] set => _embedded = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void style()
        {
            base.style();

            beamView.frame = bounds;
            
            Background = theme.bg2;
            // This inset frame replaces the full-bounds frame set just above; LayoutSubviews later
            // shrinks it again to leave room for the caption.
            beamView.frame = bounds.inset(_embedded ? theme.padding / 2 : theme.padding);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setModel(load_combination combination, minimal_beam_setup_model combinationDesign, Dictionary<string, constraint_result_models> constraintResults, LoadModel[] frameBeamReactions, LightweightUserUnitsFacade units, number_display_formatting notation)
        {
            // The combination selects its loads from the design's loads plus the loads of every
            // constraint result. The frame beam reactions are then appended, and all the loads are
            // grouped by kind. The reactions also reach the beam view a second time, as a separate
            // argument.
            model = combination;
            // Group them by kind.
            IEnumerable<IGrouping<load_kind, LoadModel>> loadGroups = combination.EnumerateLoads(combinationDesign.loads.EnumerateLoads(), constraintResults.Values.SelectMany(result => result.loads))
                                                                            .Concat(frameBeamReactions)
                                                                            .GroupBy(load => load.kind);
            // Call setmodel on the nested BeamView.
            beamView.setModel(loadGroups, combinationDesign, frameBeamReactions, combination.id, units, notation);
        }

        public override void create()
        {
            base.create();
            // The beam ignores touches and shares this card's userContext.
            beamView = new BeamView { enableInteraction = false, userContext = userContext };
            addSubview(beamView);
        }

        /// <summary>The combination's beam fills the card, under its name.</summary>
        public override void LayoutSubviews()
        {
            var inside = bounds.inset(_embedded ? theme.padding / 2 : theme.padding);
            // A 16-point band at the top is left for the caption. Example: bounds of 280 by 180
            // with a padding of 16 give an inner rectangle at (16, 16) sized 248 by 148, so the
            // beam sits at (16, 32) sized 248 by 132.
            beamView.frame = new rectangle(inside.x, inside.y + 16, inside.width, inside.height - 16);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void whenRequestAddToCase(IPortableView sender)
        {
            // This does nothing when the card is embedded or when no combination is selected.
            // Otherwise it toggles this card's own combination, not the selected one.
            if (!_embedded && _controller.model.selectedCombination is load_combination ary)
            {
                var value = _model;
                _controller.toggleCombination(value);
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void paint(IGraphics g)
        {
            base.paint(g);
            // The caption is drawn at size 13 at (8, 18), in the top band that LayoutSubviews
            // keeps clear of the beam.
            g.drawString(_model?.id ?? "", 13, new point(8, 18), theme.foreground);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void wireEvents()
        {
            base.wireEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void unwireEvents()
        {
            base.unwireEvents();
        }
    }
}
