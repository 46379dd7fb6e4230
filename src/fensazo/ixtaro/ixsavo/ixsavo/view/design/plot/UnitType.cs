namespace ixsavo.view.design.plot
{
    /// <summary>The kind of quantity a diagram shows.</summary>
    enum UnitType { force, moment, deflection, stress, custom }
}
