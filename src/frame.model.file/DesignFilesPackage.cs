using System.IO;
using Newtonsoft.Json;
using ixsavo.model;
using ixsavo.model.design;

namespace frame.model.file;

record DesignFilesPackage
{
    public record frame_beam
    {
        public BeamAnalysisFile? beam_design { get; init; }
        public PersistedCrossSectionModel? cross_section { get; init; }
    }
    public const string currentVersion = "1.2";
    public string? version { get; init; }
    public string? productVersion { get; init; }
    public BeamAnalysisFile? beam_design { get; init; }
    public PersistedCrossSectionModel? cross_section { get; init; }
    public FrameDesignFile? frame_design { get; init; }
    public frame_beam[]? frame_beams { get; init; }
    public frame_beam? beam_template { get; init; }

    /// <summary>The package the file at the path holds.</summary>
    public static DesignFilesPackage? read_design_package_for(string filePath) =>
        JsonConvert.DeserializeObject<DesignFilesPackage>(File.ReadAllText(filePath));
}
