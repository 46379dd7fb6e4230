/*
 * Supplies the Australian entries of the material table: one hot-rolled general-purpose grade,
 * with yield and ultimate written in SI units and the shared SI steel density.
 * MaterialInfoDatabase.init concatenates this list into its data.
 */
namespace beamer.material.data
{
    static class AUSteels
    {
        public static beamer.model.material.material_db_record[] list = new []{ new beamer.model.material.material_db_record{ name = "230L0", manufacturingProcess = "Hot Rolled", category = "Non-Corrodable", country = "Australia", unit_system = "SI", standardCode = "AS/NZS", standardName = "3679.1S-2010", specification = "Hot-rolled bars and sections: General purpose", gradeCode = "230L0", gradeName = "General Purpose", yield = 230000000.0, ultimate = 320000000.0, url = "", validation_status = "SI Standard Grade", density = beamer.model.material.material_db_record.__default_steel_density_SI }};
    }
}
