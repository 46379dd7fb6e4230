/*
 * Maps section type keys to description string keys and keeps a separate default key.
 */
using System.Collections.Generic;

namespace beamer.model.db
{
    class ShapeToDescription
    {
        public readonly Dictionary<string, string> sectionTypeToStringKeys;
        public string _default { get; private set; }
    }
}
