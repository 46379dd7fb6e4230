/*
 * Declares four enumerations that classify actions by time behaviour and deletability, and that
 * name limit state types and design situation classes.
 */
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
        ultimate,
        serviceability,
    }

    public enum DesignSituationClass
    {
        persistent,
        accidental,
        seismic,
    }
}
