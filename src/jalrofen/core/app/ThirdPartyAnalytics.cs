/*
 * Contract for an analytics backend: an init call, plus logging an event by name.
 */
using jalrofen.adto;
using jalrofen.app;
using jalrofen.codable;
using jalrofen.http;
using jalrofen.service;
using jalrofen.view;
using hydrogen;
namespace jalrofen.core.app {
interface ThirdPartyAnalytics
{
	void init();
	void logEvent(string eventName);
}
}
