/*
 * Describes one store product as an AppInfo subclass, so it also carries the scheme and app-link
 * hostname from AppInfo. It adds two app codes, a tier, a package name, vendor and store ids, a
 * store URL fragment and a device platform. The static current holds a product but offers only a
 * setter.
 */
using ixtaro.jalrofen;
using ixtaro.jalrofen.app;
using ixtaro.jalrofen.components;
using ixtaro.jalrofen.core.app;
using ixtaro.jalrofen.core.platform;
using ixtaro.jalrofen.gui;
using ixtaro.rw;
using ixtaro.tec;
using ixtaro.tec.gui;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.FileProviders;
using ixtaro.jalrofen.core;

namespace jalrofen.app
{
    class IxtaroProduct: AppInfo
    {
        private static IxtaroProduct _current;
        string _jalrofenAppCode, _compatJalrofenAppCode, _package, _appstoreId, _vendor_id, _appstoreUrlFragment;
        app_tier _tier;
        DevicePlatform _platform;

        public static IxtaroProduct current                 { set =>                    _current = value; }
        public string jalrofenAppCode                          { set =>             _jalrofenAppCode = value; }
        public string compatJalrofenAppCode                    { set =>        _compatJalrofenAppCode = value; }
        public app_tier tier                                 { set =>                     _tier = value; }
        public string package                                { set =>                  _package = value; }
        /// <summary>
        /// Only appstoreId has a getter; every other value stored here stays inside the class and
        /// cannot be read through these members.
        /// </summary>
        public string appstoreId                             { get => _appstoreId; set =>                _appstoreId = value; }
        public string vendor_id                              { set =>                 _vendor_id = value; }
        public string appstoreUrlFragment                    { set =>       _appstoreUrlFragment = value; }
        public DevicePlatform platform                       { set =>                 _platform = value; }
    }
}
