/*
 * Declares the empty static CrossSectionSerialization and serialized_section, which carries
 * outline paths as a jagged point array and a string-keyed unit_info map. Both properties have
 * private getters, so code outside can only write them.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using beamer.model.crosssection;
using beamer.model.shape;
using jalrofen.drawing.primitives;
using jalrofen.drawing.shapes;

using ixtaro.numerics;
using jalrofen.config;
using jalrofen.app;
using ixsavo.json;
using jalrofen;
using jalrofen.json_serialization;
using ixtaro.numerics.json;
using jalrofen.json_serialization.numerics;
using jalrofen.json_serialization.drawing;
using beamer.model.section_strength;

namespace ixsavo.crosssection.serialization
{
    internal static class CrossSectionSerialization
    {
    }

    internal class serialized_section
    {
        public jalrofen.drawing.point[][] paths { set; private get; }
        public Dictionary<string, unit_info> units { set; private get; }
    }

}
