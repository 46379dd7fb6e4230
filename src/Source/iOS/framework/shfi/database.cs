namespace beamer.model.material
{
    /// <summary>The user's own material records, joined to the material database when it loads.</summary>
    static class database
    {
        public static class CustomMaterials
        {
            public static material_db_record[] list = System.Array.Empty<material_db_record>();
        }
    }
}
