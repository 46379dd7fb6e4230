/*
 * Keeps a process-wide AppServices instance and its metrics service. Both are write-only, so
 * values set here are not read back through these members.
 */
using jalrofen.services;

namespace jalrofen.app
{
    class AppServices
    {
        private static AppServices _current;
        AppUsageMetricsService _metricsService;

        public static AppServices Current                     { set =>         _current = value; }
        public AppUsageMetricsService metricsService           { set =>  _metricsService = value; }
    }
}
