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
using ixsavo.calculation;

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
        public load_combination model { get => _model; [MethodImpl(MethodImplOptions.NoInlining)] private set => _model = value; }
        public bool embedded { [MethodImpl(MethodImplOptions.NoInlining)] set => _embedded = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void style()
        {
            base.style();

            beamView.frame = bounds;
            
            Background = theme.bg2;
            beamView.frame = bounds.inset(_embedded ? theme.padding / 2 : theme.padding);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setModel(load_combination combination, minimal_beam_setup_model combinationDesign, Dictionary<string, constraint_result_models> constraintResults, LoadModel[] frameBeamReactions, LightweightUserUnitsFacade units, number_display_formatting notation)
        {
            model = combination;
            // Group them by kind.
            IEnumerable<IGrouping<string, LoadModel>> loadGroups = DesignSituations.apply(combinationDesign, combination).pointLoads
                                                                            .Concat(frameBeamReactions)
                                                                            .GroupBy(load => load.type);
            // Call setmodel on the nested BeamView.
            showCombination(loadGroups, DesignSituations.apply(combinationDesign, combination), frameBeamReactions, combination.key.Item1, units, notation);
        }

        string caption;

        public override void create()
        {
            base.create();
            beamView = new BeamView { enableInteraction = false, userContext = userContext };
            addSubview(beamView);
        }

        /// <summary>The beam under the combination: its factored loads, the reactions given with them, its name over it.</summary>
        void showCombination(IEnumerable<IGrouping<string, LoadModel>> loadGroups, minimal_beam_setup_model design, LoadModel[] reactions, string name, LightweightUserUnitsFacade units, number_display_formatting notation)
        {
            (beamView.userUnits, beamView.notation, caption) = (units, notation, name);
            var file = new BeamAnalysisFile
            {
                title = name, beamLength = design.beamLength, beamAngle = design.beamAngle, supports = new(design.supports ?? []),
                pointLoads = new(loadGroups.SelectMany(group => group).Except(reactions)), distributedLoads = new(design.distributedLoads ?? []),
            };
            new BeamViewModelController { view = beamView }.constructViewFromModel(file, design.beamLength, design.beamAngle, reactions);
            invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void whenRequestAddToCase(IPortableView sender)
        {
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
            g.drawString(caption ?? "", 13, new point(8, 18), theme.foreground);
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
