/*
 * Names a material by id; autoSelected is a nullable flag, so unset stays distinct from false, and
 * nameKey is marked obsolete.
 */
using ixtaro.tools.translations;

namespace ixsavo.model.design {
    ///<summary>material reference is part of material_model schema</summary>
    internal struct material_reference {
        private string _id;
        private string _nameKey;
        private bool? _autoSelected;

        public string id { get => _id; set => _id = value; }
        [System.Obsolete] public string nameKey { get => _nameKey; set => _nameKey = value; }
        public bool? autoSelected { get => _autoSelected; set => _autoSelected = value; }
    }
}
