/*
 * Stores a cross-section shape for persistence: version and revision bookkeeping, a render hint,
 * nested coordinate paths, unit hints, root and toe radii, and a flange slope. Each property has
 * only a setter that writes its private field; the class itself gives no way to read any value
 * back.
 */
using System.Collections.Generic;
using ixtaro.numerics;
using ixtaro.tools.translations;

namespace ixsavo.model.design {
    internal class PersistedCrossSectionModel : PersistedModel {
        public const string currentVersion = "1.2";

        private string _version;
        private string _id;
        private string _revision;
        private string _previous;
        private long _createdOn;
        private long _updatedOn;
        private string _renderHint;
        private double[][][] _paths;
        private Dictionary<string, unit_info> _unitHints;
        private value_with_units? _rootRadius;
        private value_with_units? _toeRadius;
        private double? _flangeSlope;

        public string version { set => _version = value; }
        public string id { set => _id = value; }
        public string revision { set => _revision = value; }
        public string previous { set => _previous = value; }
        public long createdOn { set => _createdOn = value; }
        public long updatedOn { set => _updatedOn = value; }
        public string renderHint { set => _renderHint = value; }
        /// <summary>
        /// The array is stored as given, not copied, so later changes the caller makes to its inner
        /// arrays also show in this field.
        /// </summary>
        public double[][][] paths { set => _paths = value; }
        // storage of unit hints
        public Dictionary<string, unit_info> unitHints { set => _unitHints = value; }
        public value_with_units? rootRadius { set => _rootRadius = value; }
        public value_with_units? toeRadius { set => _toeRadius = value; }
        public double? flangeSlope { set => _flangeSlope = value; }
    }
}
