/*
 * Declares an empty ModelInitHelper and a ModelInitService with private accessors for the current
 * app's user settings and the user units facade. It also holds a beam length default that is read
 * once, when the type initializes.
 */
using beamer.model;
using beamer.model.crosssection;
using beamer.model.material;
using beamer.model.shape;
using jalrofen;
using jalrofen.app;
using jalrofen.config;
using jalrofen.drawing.primitives;
using ixtaro.numerics;
using numbers;
using ixsavo.api;
using ixsavo.config;
using ixsavo.model;
using ixsavo.model.calculation;
using ixsavo.model.design.events.components;

namespace ixsavo.dao
{
    internal class ModelInitHelper
    {
        public ModelInitHelper() { }
    }

    internal static class ModelInitService
    {
        /// <summary>
        /// Evaluated anew on each access; null when MobileApp.current is null.
        /// </summary>
        private static UserSettings userSettings => MobileApp.current?.UserSettings;
        private static LightweightUserUnitsFacade units => IxsavoConfigService.getUserUnitsFacade();

        private static readonly double beamLength = IxsavoConfigService.beamLengthDefaultFt;

    }
}
