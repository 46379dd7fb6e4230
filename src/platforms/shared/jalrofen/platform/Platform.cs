/*
 * Abstract base for the host platform, reached through a static Current that only Platform and its
 * subclasses can assign. It carries the product version and build, the device, the UI framework
 * and a third-party analytics object. Each of these is set by a subclass through a protected
 * setter, and each subclass must supply a platform_configuration.
 */
using jalrofen.auxiliary;
using jalrofen.services;
using ixtaro.clerk;
using ixtaro.core;
using ixtaro.core.settings;
using ixtaro.jalrofen;
using ixtaro.jalrofen.app;
using ixtaro.jalrofen.core;
using ixtaro.jalrofen.gui;
using ixtaro.jalrofen.vsm;
using ixtaro.rw;
using ixtaro.rw.cloud;
using ixtaro.rw.stream;
using ixtaro.tec;
using ixtaro.tec.gui;
using ixtaro.tec.shared;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.FileProviders;
using System.Net.Http;
using System.Runtime.Serialization.Json;

namespace jalrofen.app
{
    abstract class Platform
    {
        static Platform _current;
        string _productVersion, _productBuild;
        IDevice _device;
        IUIFramework _uiFramework;
        jalrofen.core.app.ThirdPartyAnalytics _thirdPartyAnalytics;

        /// <summary>
        /// platform_configuration is a struct, so each read returns a copy and changes made to it
        /// stay local to the caller.
        /// </summary>
        public abstract platform_configuration configuration { get; }

        public static Platform Current                                      { get =>             _current; protected set =>             _current = value; }
        public string productVersion                                        { get =>      _productVersion; protected set =>      _productVersion = value; }
        public string productBuild                                          { get =>        _productBuild; protected set =>        _productBuild = value; }
        public IDevice Device                                               { get =>              _device; protected set =>              _device = value; }
        public IUIFramework UIFramework                                     { get =>         _uiFramework; protected set =>         _uiFramework = value; }
        public jalrofen.core.app.ThirdPartyAnalytics thirdPartyAnalytics      { get => _thirdPartyAnalytics; protected set => _thirdPartyAnalytics = value; }

        /// <summary>
        /// Method form of Current; it returns the same instance, or null before a subclass has
        /// assigned it.
        /// </summary>
        public static Platform current() => Current;
        /// <summary>
        /// Lower-case alias that returns Device unchanged.
        /// </summary>
        public IDevice device => Device;
    }
}
