using beamer.model.shape;

namespace jalrofen.transport
{
    static class ShapeHelper
    {
        /// <summary>The shape as a url query: its designation and section type.</summary>
        public static string encode(ShapeInfo shape) =>
            $"designation={jalrofen_coder.encode(shape.designationId)}&sectionType={jalrofen_coder.encode(shape.sectionType)}";

        public static int rotationHundreths(int degreesClockwise) => degreesClockwise * 100;
    }
}
