using System.IO;
using System.Linq;
using Newtonsoft.Json;
using ixsavo.model;
using ixsavo.model.design;

namespace frame.model.file;

/// <summary>
/// The saved form of a design: a beam and its cross section, a frame design, the frame's beams each
/// with its cross section, and a beam template.
/// </summary>
record DesignFilesPackage
{
    /// <summary>
    /// A frame's beam, kept together with its own cross section.
    /// </summary>
    public record frame_beam
    {
        public BeamAnalysisFile? beam_design { get; init; }
        public PersistedCrossSectionModel? cross_section { get; init; }
    }
    /// <summary>
    /// The version this code writes; version holds the one a read file was written with, and is
    /// null when the file has none.
    /// </summary>
    public const string currentVersion = "1.2";
    public string? version { get; init; }
    public string? productVersion { get; init; }
    public BeamAnalysisFile? beam_design { get; init; }
    public PersistedCrossSectionModel? cross_section { get; init; }
    public FrameDesignFile? frame_design { get; init; }
    public frame_beam[]? frame_beams { get; init; }
    public frame_beam? beam_template { get; init; }

    /// <summary>A file the package is saved as: where it goes, its bytes and when its design was last changed.</summary>
    public record design_file
    {
        public string filepath { get; init; } = "";
        public byte[] data { get; init; } = [];
        public System.DateTime modifiedDate { get; init; }
    }
    /// <summary>The files the package is saved as (one per revision); not part of the package's format.</summary>
    [JsonIgnore] public design_file[] files { get; set; } = [];

    /// <summary>The files with their dates in front of their names ("2024-05-01 Beam.ixsavo").</summary>
    public static design_file[] prependDateToFilepaths(design_file[] files) =>
        files.Select(f => f with { filepath = Path.Combine(Path.GetDirectoryName(f.filepath) ?? "", f.modifiedDate.ToString("yyyy-MM-dd") + " " + Path.GetFileName(f.filepath)) }).ToArray();

    /// <summary>The package the file at the path holds.</summary>
    public static DesignFilesPackage? read_design_package_for(string filePath) =>
        JsonConvert.DeserializeObject<DesignFilesPackage>(File.ReadAllText(filePath));
}
