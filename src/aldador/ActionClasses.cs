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

    public enum ActionCategory
    {
        Deletable,
        Nondeletable,
    }

    public enum LimitStateType
    {
    }

    public enum DesignSituationClass
    {
        persistent,
        accidental,
        seismic,
    }
}
