namespace ixsavo.config
{
    static class IxsavoConfigService
    {
        /// <summary>The length a new beam takes, in ft.</summary>
        public const double beamLengthDefaultFt = 20;

        /// <summary>The units the user chose (the defaults before the app has settings).</summary>
        public static jalrofen.config.LightweightUserUnitsFacade getUserUnitsFacade() =>
            jalrofen.app.MobileApp.current?.UserSettings.units ?? jalrofen.config.LightweightUserUnitsFacade.createDefaults();
    }
}
