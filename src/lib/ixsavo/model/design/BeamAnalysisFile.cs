/*
 * Holds one saved beam analysis as a mutable record. It carries identity and revision bookkeeping
 * (id, revision, previous, created/updated stamps, deleted and reusable flags) and the beam setup
 * itself: length, angle, cross-section, material, point and distributed loads, supports,
 * self-weight switch, limits and report formatting. Every property is a bare get/set over its
 * backing field, so nothing is validated or derived on assignment and callers may leave any
 * nullable part null. Because it is a record, generated equality compares every field, but the
 * three HashSet fields compare by reference, so two files holding equal loads in different sets
 * are unequal.
 */
using System.Collections.Generic;
using ixtaro.numerics;
using ixsavo.model.design.loads;
using ixtaro.tools.translations;

namespace ixsavo.model.design {
    /// <summary>
    /// The type is declared as a BeamAnalysisModel, a PersistedModel and an IBeamSetupModel, so one
    /// instance can be handed to code that wants any of those three views.
    /// </summary>
    internal record BeamAnalysisFile : BeamAnalysisModel, PersistedModel, IBeamSetupModel {
        public const string currentVersion = "6.1";

        private string _version;
        private string _id;
        private string _revision;
        private string _previous;
        private long _createdOn;
        private long _updatedOn;
        private bool _isDeleted;
        private bool _isReusable;
        private string _title;
        private string _description;
        private string _notes;
        private string _designMethod;
        private value_with_units? _beamLength;
        private value_with_units? _beamAngle;
        private geometry_model? _crossSection;
        private material_model? _material;
        private HashSet<LoadModel>? _pointLoads;
        private HashSet<LoadModelEx>? _distributedLoads;
        private HashSet<ConstraintModel>? _supports;
        private bool _applyBeamWeight;
        private limits_model? _limits;
        private Dictionary<string, unit_info> _preferredUnits;
        private report_formatting? _format;

        public string version {
            get => _version;
            set => _version = value;
        }

        public string id {
            get => _id;
            set => _id = value;
        }

        public string revision {
            get => _revision;
            set => _revision = value;
        }

        public string previous {
            get => _previous;
            set => _previous = value;
        }

        public long createdOn {
            get => _createdOn;
            set => _createdOn = value;
        }

        public long updatedOn {
            get => _updatedOn;
            set => _updatedOn = value;
        }

        public bool isDeleted {
            get => _isDeleted;
            set => _isDeleted = value;
        }

        public bool isReusable {
            get => _isReusable;
            set => _isReusable = value;
        }

        public string title {
            get => _title;
            set => _title = value;
        }

        public string description {
            get => _description;
            set => _description = value;
        }

        public string notes {
            get => _notes;
            set => _notes = value;
        }

        public string designMethod {
            get => _designMethod;
            set => _designMethod = value;
        }

        public value_with_units? beamLength {
            get => _beamLength;
            set => _beamLength = value;
        }

        public value_with_units? beamAngle {
            get => _beamAngle;
            set => _beamAngle = value;
        }

        public geometry_model? crossSection {
            get => _crossSection;
            set => _crossSection = value;
        }

        public material_model? material {
            get => _material;
            set => _material = value;
        }

        public HashSet<LoadModel>? pointLoads {
            get => _pointLoads;
            set => _pointLoads = value;
        }

        public HashSet<LoadModelEx>? distributedLoads {
            get => _distributedLoads;
            set => _distributedLoads = value;
        }

        public HashSet<ConstraintModel>? supports {
            get => _supports;
            set => _supports = value;
        }

        public bool applyBeamWeight {
            get => _applyBeamWeight;
            set => _applyBeamWeight = value;
        }

        public limits_model? limits {
            get => _limits;
            set => _limits = value;
        }

        [System.Obsolete] public Dictionary<string, unit_info>? preferredUnits {
            get => _preferredUnits;
            // The backing field is declared non-nullable, so the null-forgiving operator only
            // silences the nullable warning; a null passed here is still stored as null.
            set => _preferredUnits = value!;
        }

        public report_formatting? format {
            get => _format;
            set => _format = value;
        }

        public BeamAnalysisFile() { }

        /// <summary>
        /// Treats two beam items as the same when their id strings match, whatever else differs;
        /// two null items, or two items whose ids are both null, also count as equal.
        /// </summary>
        private class LoadModelEqualityComparer : IEqualityComparer<IThingOnABeam> {
            public bool Equals(IThingOnABeam x, IThingOnABeam y) => x?.id == y?.id;
            /// <summary>
            /// Hashes only the id and gives 0 for a null id, which keeps it consistent with Equals:
            /// items that compare equal always share a hash.
            /// </summary>
            public int GetHashCode(IThingOnABeam obj) => obj.id?.GetHashCode() ?? 0;
        }
    }
}
