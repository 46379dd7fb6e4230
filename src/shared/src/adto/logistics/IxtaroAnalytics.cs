/*
 * Gathers device attributes for analytics: advertiser and vendor ids, OS name and version, model,
 * fingerprint, brand, CPU, a receipt string and a pre-release test flag. Every member is
 * write-only. In a default instance the strings are null and isPreReleaseTest is false.
 */
using ixtaro.tec.gui;

namespace jalrofen.adto
{
    struct hardware_analytics_attributes
    {
        string _advertiserId, _vendorId, _systemName, _systemVersion, _model, _fingerprint, _brand, _cpu, _receipt;
        bool _isPreReleaseTest;

        public string  advertiserId   { set =>   _advertiserId = value; }
        public string vendorId        { set =>        _vendorId = value; }
        public string systemName      { set =>      _systemName = value; }
        public string systemVersion   { set =>   _systemVersion = value; }
        public string model           { set =>           _model = value; }
        public string fingerprint     { set =>     _fingerprint = value; }
        public string brand           { set =>           _brand = value; }
        public string cpu             { set =>             _cpu = value; }
        public string receipt         { set =>         _receipt = value; }
        public bool isPreReleaseTest  { set =>  _isPreReleaseTest = value; }
    }
}
