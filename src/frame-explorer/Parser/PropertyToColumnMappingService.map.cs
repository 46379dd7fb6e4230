using System;
using System.Linq;
using beamer.model.db;

namespace beamer.db
{
    partial class PropertyToColumnMappingService
    {
        /// <summary>The property map of a section database: each column of its sections that names a shape property.</summary>
        static PropertyInfo[] setting_PropertyMap_file(string name) =>
            SectionSearchService.instance.search("").Where(shape => shape.standards.Contains(name))
                .SelectMany(shape => shape.sourceData.pairs()).Select(pair => pair.key).Distinct()
                .Where(key => Enum.TryParse<shape_property_key>(key, out _))
                .Select(key => new PropertyInfo { key = Enum.Parse<shape_property_key>(key), isString = TypesForNonYamlElements.isText(key) })
                .ToArray();
    }
}
