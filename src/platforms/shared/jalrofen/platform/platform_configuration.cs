/*
 * Holds the app-data path and the persistence path prefix for a platform. As a struct it is copied
 * on assignment, and in a default instance both strings are null.
 */
using jalrofen.app;
using ixtaro.clerk;
using ixtaro.core;
using ixtaro.rw;
using ixtaro.tec;
using ixtaro.tec.gui;

namespace jalrofen.app
{
	public struct platform_configuration
	{
		string _appDataPath, _persistencePathPrefix;

        public string appDataPath                      { get => _appDataPath; set =>            _appDataPath = value; }
		public string persistencePathPrefix            { get => _persistencePathPrefix; set =>    _persistencePathPrefix = value; }
	}
}
