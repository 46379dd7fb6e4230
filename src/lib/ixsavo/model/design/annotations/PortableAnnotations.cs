namespace ixsavo.model.design.annotations
{
    /// <summary>What the design screen writes over a design: its title, description, file name and date, and which of them it hides.</summary>
    internal record PortableAnnotations
    {
        public string title { get; init; }
        public string description { get; init; }
        public string filename { get; init; }
        public System.DateTime when { get; init; }
        public bool hideTitle { get; init; }
        public bool hideDescription { get; init; }
        public bool hideFileName { get; init; }

        /// <summary>The annotations of a design as it is stored.</summary>
        public static PortableAnnotations of(BeamAnalysisFile design) => new PortableAnnotations
        {
            title = design?.title,
            description = design?.description,
            filename = design?.id,
            when = System.DateTimeOffset.FromUnixTimeMilliseconds(design?.updatedOn ?? 0).LocalDateTime,
        };
    }
}
