using jalrofen.app.drawable;
using jalrofen.config;

using beamer.meta.legacy.v3;
using kepler.analytics.model;
using skeuomorph.core;
using skeuomorph.core.field;
using skeuomorph.utl;
using skeuomorph.utl.measurement;
using skeuomorph.world.controller;
using skeuomorph.world.cs;
using ixtaro.persistence.code;
using ixtaro.persistence.code.mobile;

using jalrofen.localization;
using jalrofen.vectors;

namespace jalrofen.app
{
    class UserSettings
    {
        PersistedAppSettings _persistedSettings;

        #region Setters

        public PersistedAppSettings persistedSettings { set { _persistedSettings = value; } }

        #endregion Setters

        /// <summary>How numbers are shown, and the units values are shown and typed in.</summary>
        public number_display_formatting notation { get; set; } = number_display_formatting.humanReadable;
        /// <summary>
        /// Both notation and units start filled, so a fresh instance has them before any are
        /// assigned.
        /// </summary>
        public LightweightUserUnitsFacade units { get; set; } = LightweightUserUnitsFacade.createDefaults();
        /// <summary>Whether bending moments are drawn with the opposite sign convention.</summary>
        public bool flipMoments { get; set; }
    }
}
