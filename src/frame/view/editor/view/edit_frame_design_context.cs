/*
 * Identifies the frame design being edited: an optional external-file triple, a collection and a
 * design id, each set-only over a public backing field.
 */
namespace frame.view.editor.view
{
    public struct edit_frame_design_context
    {
        public (string collection, string docId, string designId)? externalFile { set => _externalFile = value; }
        public (string collection, string docId, string designId)? _externalFile;
        public string collection { set { _collection = value; } }
        public string _collection;
        public string frameDesignId { set { _designId = value; } }
        public string _designId;
    }
}
