using frame.model.file;
using ixsavo.model.design;

namespace frame.controller
{
    static class FrameUtils
    {
        /// <summary>A new, empty frame design with the title. (A frame keeps no preview image: its preview is drawn from the frame.)</summary>
        public static FrameDesignFile newFrameAt(string title, string previewImage) => new FrameDesignFile {
            version = FrameDesignFile.currentVersion, title = title, nodes = [], connections = [], format = new report_formatting()
        };
    }
}
