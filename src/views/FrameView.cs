using frame.model.file;

namespace jalrofen.view
{
    /// <summary>A screen's view that shows a frame design: the frame it shows.</summary>
    interface FrameView
    {
        FrameViewModel frameModel { get; }
    }
}
