using jalrofen.app;
using ixtaro.model.standards.design_options;

namespace ixtaro.model.config
{
    /// <summary>The app's design state, kept under "app.design": the user's design settings and the options new designs take.</summary>
    class design_app_state
    {
        public UserSettings settings { get; } = new UserSettings();
        public design_model analysisModel { get; } = new design_model();

        internal class design_model
        {
            public design_options designOptions { get; } = new design_options();
        }

        internal class design_options
        {
            public DesignCodes designCode { get; set; }
        }
    }
}
