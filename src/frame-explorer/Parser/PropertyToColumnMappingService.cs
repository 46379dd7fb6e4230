/*
 * Indexes PropertyInfo by shape property key, filling the index in the constructor from the
 * property map of each enabled database. A later entry with the same key replaces the earlier one.
 */
using System.Collections.Generic;

using Foundation;
using beamer.model.db;
using jalrofen.app;

namespace beamer.db
{
    partial class PropertyToColumnMappingService
    {
        public static readonly PropertyToColumnMappingService instance = new PropertyToColumnMappingService();

        readonly Dictionary<shape_property_key, PropertyInfo> propertyKeyIndex = new Dictionary<shape_property_key, PropertyInfo>();

        void add(PropertyInfo[] infos)
        {
            foreach (var info in infos)
                propertyKeyIndex[info.key.Value] = info;
        }

        public PropertyToColumnMappingService()
        {
            foreach (var db in ResourceContainer.shared.enabled_dbs)
            {
                add(setting_PropertyMap_file(name: db));
            }
        }        
    }
}
