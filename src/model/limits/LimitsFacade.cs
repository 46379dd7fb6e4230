using ixsavo.model.design;
using ixtaro.model.standards.design_options;

namespace ixsavo.model.limits
{
    static class LimitsFacade
    {
        /// <summary>The limits a design takes under a code: none set, so that each check takes the code's own factors.</summary>
        public static limits_model default_for_code(DesignCodes code) => new limits_model();
    }
}
