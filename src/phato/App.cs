/*
 * Declares the app usage metrics record and the services around it: usage metrics, analytics, the
 * analytics client that sends events, a holder for shared services, and locale identification. The
 * shared services are reached through a static Current or Instance, each created once, when its
 * class is first used.
 */
using System;
using System.Collections.Generic;
using jalrofen.view;
using jalrofen.view.motif;
using jalrofen.view.lib;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.core.app;
using jalrofen.core;
using jalrofen.utils;
using jalrofen.services;
using jalrofen.core.data;
using jalrofen.core.data.motif;
using jalrofen.core.data.lib;
using jalrofen.ixsavo;
using jalrofen.core.ixsavo;
using jalrofen.core.app.test;
using jalrofen.config;
using jalrofen.adto;
using jalrofen.apps;
using jalrofen.apps.persistence;
using jalrofen.system;
using ixsavo.model;

namespace jalrofen.services {
	/// <summary>
	/// A persisted record holding identity and revision fields, creation and update times, a
	/// deletion flag, the number of app loads and the last version for which a review was
	/// requested.
	/// </summary>
	class AppUsageMetrics : PersistedModel {
		public const string currentVersion = "1.0";
		string _version;
		string _id;
		string _revision;
		string _previous;
		long _createdOn;
		long _updatedOn;
		bool _isDeleted;
		string _lastVersionAskedForReview;
		int _appLoadedTimes;
		public string version { set { } }
		public string id { set { } }
		public string revision { set { } }
		public string previous { set { } }
		public long createdOn { set { } }
		public long updatedOn { set { } }
		public bool isDeleted { set { } }
		public string lastVersionAskedForReview { set { } }
		public int appLoadedTimes { set { } }
	}
	
	class AppUsageMetricsService {
		static public AppUsageMetricsService Current { get; } = new AppUsageMetricsService();
		/// <summary>
		/// Taken from PersistenceService.Current() when the singleton is built. After that, a
		/// different current service reaches this field only if the field is assigned again.
		/// </summary>
		public PersistenceService persistenceService = PersistenceService.Current();
		public AppUsageMetrics metrics { get; private set; }
		
		public void load(user_context userContext) { }
		
		public void record(user_context userContext, Func<AppUsageMetrics, AppUsageMetrics> transaction ) { }
	}
	
	class AnalyticsService : BaseAnalyticsService {
		static public AnalyticsService Current { get; } = new AnalyticsService();
		
		public void appInstalled() {}
		public void appUpdated() {}
		public void appLoaded() {}
		public void appTerminated() {}
		public void incomingAppLink(string path, Dictionary<string, string> queryParameters) {}
		public void outgoingAppLink(AppToAppLink link) {}
		public void reviewRequested() {}
	}
	
	class BaseAnalyticsService {
		static bool _disableSending;
		static public bool disableSending { set { } }
		
		const int DATA_FLUSH_TIME_ALLOWANCE = 2500; // in ms
		const int PASSIVE_REST_REQUEST_INTERVAL = 300;
		readonly IxtaroAnalyticsClient client;
		readonly QueuingCallbackThrottle executorQueue;
		
		public void pushSession(user_context? userContext = null) { }
		
		public void pushEvent(string eventName, object eventObject = null, user_context? userContext = null) { }
		
		public void waitForEventsToBeProcessed() { }
		
		public void pushLicense(license_event license) { }
	}
	
	class JalrofenServices {
		public ISubscribableTimer AnimationTimer { get; private set; }
		public AnalyticsService AnalyticsService { get; private set; }
		public IAnimationService AnimationService { get; private set; }
	}
	
	class IxtaroAnalyticsClient {
		const int API_VERSION = 6;
		static int eventCount;
		/// <summary>
		/// These values are read once, when a client is constructed, so that client does not see
		/// later replacements of MobileApp.current, Platform.current() or Version.Globals.Api.
		/// </summary>
		MobileApp mobileApp { get; } = MobileApp.current;
		IDevice device { get; } = Platform.current().device;
		string vv { get; } = Version.Globals.Api;
		string platformCode { get; }

		internal void sendEvent(object internalPayload, string eventName, user_context? userContext) { }
		
		internal void sendHandshake(user_context? userContext) { }
		
		internal void sendLicense(license_event _license, user_context? userContext = null) { }

		/// <summary>
		/// Get-only with a false initializer, so it stays false for the life of the process.
		/// </summary>
		static bool isTestDevice { get; } = false;
	}
	
	class LocaleIdentificationService {
		/// <summary>
		/// Lower-case language tag for Traditional Chinese script.
		/// </summary>
		public const string TRADITIONAL_CHINESE_LANG_CODE = "zh-hant";
		public static readonly LocaleIdentificationService Instance = new LocaleIdentificationService();
	}
}
