using beamer.model.crosssection;

namespace ixsavo.crosssection.serialization
{
    /// <summary>Reads a serialized section into a cross-section model.</summary>
    interface ICrossSectionSerializer
    {
        void setValues(serialized_section source);

        void setModel(CrossSectionModel model);
    }
}
