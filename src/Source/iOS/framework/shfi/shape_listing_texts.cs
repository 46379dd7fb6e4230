using System.Collections.Generic;
using System.Linq;
using beamer.model.db;
using jalrofen.config;

namespace beamer.model.shape
{
    /// <summary>The texts a shape is listed with.</summary>
    static class shape_listing_texts
    {
        /// <summary>The shape's designation and its value in the column, as in "W14X22  22 lb/ft".</summary>
        public static string render_geometry_data(ShapeInfo shape, shape_property_key column, ValueFormat format) =>
            shape.sourceData?.value(column.ToString()) is ixtaro.numerics.value_with_units value
                ? $"{shape.designationId}  {ValueFormatting.format(new NumberPropertyValue { value = value }, format)}"
                : shape.designationId;

        /// <summary>The shape's text columns in a line, as in "W · AISC · A992".</summary>
        public static string colloquial_text_for(Dictionary<string, string> contents) =>
            string.Join(" · ", (contents ?? new Dictionary<string, string>()).Where(c => !c.Key.StartsWith("designation")).Select(c => c.Value));
    }
}
