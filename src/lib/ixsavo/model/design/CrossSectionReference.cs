/*
 * A mutable struct that an analysis file uses to point at a library cross-section by id and
 * revision, with its designations in three systems and a rotation. Since it is a value type,
 * reading geometry_model.reference yields a copy, so setting a property on that copy leaves the
 * stored reference unchanged.
 */
using ixtaro.numerics;
using ixtaro.tools.translations;

namespace ixsavo.model.design {
    ///<summary>geometry reference inside analysis files</summary>
    internal struct cross_section_reference {
        private string _designationId;
        private string _id;
        private string _revision;
        private string _designationSI;
        private string _designationUS;
        private string _designationEU;
        private double _rotation;

        public string designationId { get => _designationId; set => _designationId = value; }
        public string id { get => _id; set => _id = value; }
        public string revision { get => _revision; set => _revision = value; }
        public string designationSI { get => _designationSI; set => _designationSI = value; }
        public string designationUS { get => _designationUS; set => _designationUS = value; }
        public string designationEU { get => _designationEU; set => _designationEU = value; }
        public double rotation { get => _rotation; set => _rotation = value; }
    }
}
