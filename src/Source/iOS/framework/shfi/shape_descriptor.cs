/*
 * An init-only record describing a shape by its material, standards, type and tag.
 */
namespace beamer.model.shape
{
    record shape_descriptor
    {
        public string material { get; init; }
        public string[] standards { get; init; }
        public string type { get; init; }
        public string tag { get; init; }
    }
}
