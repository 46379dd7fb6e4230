using System.Collections.Generic;
using ixtaro.drawing.structuredtext;
using jalrofen.app;
using jalrofen.config;
using ixsavo.model.equations;

namespace ixsavo.view.design.equations
{
    /// <summary>The module's rows (equations in the order of the blocks they belong to) and the units they are written in.</summary>
    internal partial class EquationsModuleView
    {
        (object caption, (string, SumArray) view, EquationPartition eq)[] equationsWithOrderedIds;
        bool usingAbsoluteCoords;

        /// <summary>The design's blocks (supports and loads) by id, with their models.</summary>
        public Dictionary<string, (string, object)> idToBlockWithModel = new Dictionary<string, (string, object)>();

        public LightweightUserUnitsFacade designUserUnits = LightweightUserUnitsFacade.createDefaults();
        public number_display_formatting designNotation;

        void DoLayout()
        {
            useAbsoluteCoordsButton.activated = !useAbsoluteCoordsButton.activated;
            setNeedsLayout();
        }
    }
}
