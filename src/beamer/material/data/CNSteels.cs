/*
 * Supplies the Chinese entries of the material table, which MaterialInfoDatabase.init concatenates
 * into its data.
 */
namespace beamer.material.data
{
    static class CNSteels
    {
        /// <summary>
        /// Two GB/T hot-rolled records under the same standard and thickness range. Q235-AZ differs
        /// from Q235 only in name, grade code and a lower yield value, 215000000.0 against
        /// 225000000.0. Both use the shared SI steel density.
        /// </summary>
        public static beamer.model.material.material_db_record[] list = new []{ new beamer.model.material.material_db_record{ name = "Q235", manufacturingProcess = "Hot Rolled", category = "Non-Corrodable", country = "China", unit_system = "SI", standardCode = "GB/T", standardName = "3503-2008", specification = "Hot-rolled bars and sections: C grade", gradeCode = "Q235", gradeName = "Plate thickness >16, <=40", yield = 225000000.0, ultimate = 375000000.0, url = "", validation_status = "SI Standard Grade", density = beamer.model.material.material_db_record.__default_steel_density_SI }, new beamer.model.material.material_db_record{ name = "Q235-AZ", manufacturingProcess = "Hot Rolled", category = "Non-Corrodable", country = "China", unit_system = "SI", standardCode = "GB/T", standardName = "3503-2008", specification = "Hot-rolled bars and sections: C grade", gradeCode = "Q235-AZ", gradeName = "Plate thickness >16, <=40", yield = 215000000.0, ultimate = 375000000.0, url = "", validation_status = "SI Standard Grade", density = beamer.model.material.material_db_record.__default_steel_density_SI }};
    }
}
