using System;

using skeuomorph.core;

#if __ANDROID__
using Android.Views;
#else
using Foundation;
using UIKit;
#endif

using jalrofen.drawing.drawable;
using ixtaro.persistence.code.mobile;

using jalrofen.vectors;
using jalrofen.localization;
using beamer.localization;
using system.language;

namespace jalrofen.app
{
    partial class Configuration
    {
        private static Configuration _instance;
        
        private readonly bool enableTimerLogging = false;

        bool _enableAnimations = true;

        internal const Constants.Version CompatibilityVersion = Constants.Version.v5_8_0;
        internal static string AnalyticsEndpoint;

        public const string DefaultBucket = "api.deflection.example";

        string _FontFamily;
        string _FontFamilyBold;

        internal int TransitionLength;
        internal double FallingTransitionLength;

        internal double dTMultiplier;

        internal double WallCollisionDamping;		// What percent of velocity to maintain when collide with wall

        public const int daysToWaitBeforeReviewRequest = 1;

        internal static Configuration Current
        {
            set
            {
                if (value != null)
                {
                    _instance = value;
                }
            }
        }
        public static string persistenceServiceEndpoint => _instance.BaseApiUrl + "/persistence/";
            

        internal static bool EnableLogging
        {
#if DEBUG
            get { return true; }
#else
            get { return false; }
#endif
        }

        internal bool EnableLockLogging
        {
#if DEBUG
            get { return true; }
#else
            get { return false; }
#endif
        }
        
        internal bool EnableAnimations
        {
            set { _enableAnimations = value; }
        }
        
        internal static bool IsReleaseConfiguration
        {
            #if DEBUG
            get { return false; }
            #else
            get { return true; }
            #endif
        }

        internal static string UserSettingsKey
        {
            #if DEBUG
            get { return Constants.UserSettingsBaseKey + "-debug"; }
            #else
            get { return Constants.UserSettingsBaseKey; }
            #endif
        }

        internal int MillisecondsPerFrame => 2;
        internal float SmallFontSize => 14f;
        internal float MediumFontSize => 16f;
        internal float LargeFontSize => 20f;
        internal float XLargeFontSize => 24f;
        internal float XXLargeFontSize => 28f;
        internal string FontFamily { set { _FontFamily = value; } }

        internal string FontFamilyBold { set { _FontFamilyBold = value; } }

        internal int FastTransitionLength => 70;
        internal int SlowTransitionLength => 300;
        internal int XSlowTransitionLength => 300;
        internal double UIViewTransition => FastTransitionLength / 1000.0;
        internal Vector Gravity => new Vector(0, 400.0);
        
        internal double MaxIntegratedVelocity => 1500;
        
        public static font_handle fontAwesomeFont => new font_handle
        {
            iosName = "FontAwesome",
            windowsName = "Font Awesome 5 Free Solid.otf#Font Awesome 5 Free Solid",

            fileName = "FontAwesome.otf",
        };

        public static font_handle fontAwesomeBrandsFont => new font_handle
        {
            iosName = "FontAwesome",
            windowsName = "Font Awesome 5 Brands Regular.otf#Font Awesome 5 Brands",

            fileName = "FontAwesomeBrands.otf",
        };
    }
}
