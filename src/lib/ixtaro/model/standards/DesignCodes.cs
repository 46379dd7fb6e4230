namespace ixtaro.model.standards.design_options
{
    /// <summary>The design methods, named as the settings show them less their spaces ("US ASD").</summary>
    enum DesignCodes { USASD, USLRFD, EU }
}
