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
        public load_combination model { [MethodImpl(MethodImplOptions.NoInlining)] private set => _model = value; }
        public bool embedded { [MethodImpl(MethodImplOptions.NoInlining)] set => _embedded = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void style()
        {
            base.style();

            beamView.frame = frame;
            
            border = new stroke(theme.background.overlay.unboxed);
            padding = _embedded ? theme.apply(x => x.combination_layout_embedded_gap) :  theme.apply(x => x.combination_layout_standalone_gap);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setModel(load_combination combination, minimal_beam_setup_model combinationDesign, Dictionary<string, constraint_result_models> constraintResults, LoadModel[] frameBeamReactions, LightweightUserUnitsFacade units, number_display_formatting notation)
        {
            model = combination;
            // Group them by kind.
            IEnumerable<IGrouping<load_kind, LoadModel>> loadGroups = combination.EnumerateLoads(combinationDesign.loads.EnumerateLoads(), constraintResults.Values.SelectMany(result => result.loads))
                                                                            .Concat(frameBeamReactions)
                                                                            .GroupBy(load => load.kind);
            // Call setmodel on the nested BeamView.
            beamView.setModel(loadGroups, combinationDesign, frameBeamReactions, combination.id, units, notation);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void whenRequestAddToCase(IPortableView sender)
        {
            if (!_embedded && _controller.model.combinations.loadCasesToShowInStandaloneLoadCombinationLayout is load_case[] ary)
            {
                var value = _controller.model.combinations.loadCasesToShowInStandaloneLoadCombinationLayout = ary.without(_model.gravity, _model.wind, _model.seismic);
                _controller.whenRequestAddToCaseChanged(value);
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void paint(IGraphics g)
        {
            base.paint(g);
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
