using ixsavo.model.design;

namespace frame.model.file;

record FrameViewModel
{
    public required FrameDesignFile frame { get; init; }
    public required (BeamAnalysisModel, PersistedCrossSectionModel)[] beams { get; init; }
}
