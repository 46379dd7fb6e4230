using System;
using System.Collections.Generic;
using beamer.model.parser;
using beamer.model.shape;
using ixtaro.numerics;

namespace beamer.model.shape
{
    record ShapeInfo
    {
        public string sectionType { get; init; }
        public string[] standards { get; init; }
        public Row sourceData { get; init; }
        public Dictionary<string, string> stringValues { get; init; }
        public beamer.model.parser.TokenString[] tokenStrings { get; set; }

        public string[] dbDisplayString { get; }
        public string designationId { get; }
        [Obsolete]
        public string designationUS { get; }
        public string designationFPS { get; }
        public string designationFPSAlt { get; }
        public string designationSI { get; }
        public string designationSIAlt { get; }
        [Obsolete]
        public string designationEU { get; }

        public string material { get; }

        public value_with_units Ix { get; }
        public value_with_units Iy { get; }
        public value_with_units Area { get; }
        public value_with_units Width { get; }
        public value_with_units Height { get; }
    }
}
