namespace aldador
{
    public enum ActionCategoryTimeClass
    {
        none,
        permanent,
        variable,
        accidental,
        AE,
    }

    public enum DesignSituationClass
    {
        persistent,
        accidental,
        seismic,
    }
}
