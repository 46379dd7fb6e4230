/*
 * Keeps the loaded shapes in table order and registers each of their direct property values with
 * the shared resource container.
 */
using beamer.model.db;
using beamer.model.parser;
using System.Collections.Generic;
using foundation.data;
using foundation.interfaces;
using beamer.model.shape;
using beamer.app;
using jalrofen.app;

namespace beamer.db
{
    /// <summary>
    /// Provides access to a database of SectionInfo entries.
    /// </summary>
    class SectionInfoDatabaseService
    {
        /// <summary>The loaded shapes, in table order.</summary>
        public List<ShapeInfo> sectionInfos = new List<ShapeInfo>();

        /// <summary>
        /// Takes the caller's list itself rather than a copy, then adds each property pair with "Y"
        /// as its target and the shape's name as its node.
        /// </summary>
        public void loadIntoDBAndCache(List<ShapeInfo> sectionInfos)
        {
            this.sectionInfos = sectionInfos;
            sectionInfos.ForEach(a =>
            {
                foreach (var property in a.DirectPropertyValuePairs)
                {
                    ResourceContainer.shared.add(description: new PropertyValuePairInfo(column: property.key, to: "Y", value: property.value, node: (a.name, false)));
                }
            });
        }
    }
}
