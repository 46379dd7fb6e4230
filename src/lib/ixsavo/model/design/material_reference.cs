using ixtaro.tools.translations;

namespace ixsavo.model.design {
    ///<summary>material reference is part of material_model schema</summary>
    internal struct material_reference {
        private string _id;
        private string _nameKey;
        private bool? _autoSelected;

        public string id { set => _id = value; }
        [System.Obsolete] public string nameKey { set => _nameKey = value; }
        public bool? autoSelected { set => _autoSelected = value; }
    }
}
