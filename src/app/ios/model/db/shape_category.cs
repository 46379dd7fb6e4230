using beamer.model.db;

namespace ixsavo.model.crosssections
{
    /// <summary>The library's tabs: each lists the shapes of a section type (see SectionSearchService.search).</summary>
    static class shape_category
    {
        public const string angle = SectionTypes.angle;
        /// <summary>The I-shapes (W, M, S, HP).</summary>
        public const string argument = SectionTypes.i_beam;
        public const string channel = SectionTypes.c_channel;
        /// <summary>Square hollow sections, as the tables that hold them name their type.</summary>
        public const string shs = "SHS";
        public const string hss = SectionTypes.round_pipe;
        public const string hssrect = SectionTypes.rectangular_pipe;
        /// <summary>No filter: every shape.</summary>
        public const string others = null;
    }
}
