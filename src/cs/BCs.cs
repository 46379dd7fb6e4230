namespace beamer.common.constants
{
    /// <summary>
    /// The kinds of loads and supports the beam view adds: the type a design file keeps for each of them.
    /// </summary>
    static class BCs
    {
        public const string
            POINT_FORCE = ixsavo.model.design.loads.LoadType.Force,
            DISTRIBUTED_FORCE = ixsavo.model.design.loads.LoadType.Distributed,
            MOMENT = ixsavo.model.design.loads.LoadType.Moment,
            PUSH_PULL_SUPPORT = "simple",
            HORIZONTAL_ROLLER_SUPPORT = "horizontal roller",
            VERTICAL_ROLLER_SUPPORT = "vertical roller",
            HINGE = "hinge",
            STICK_INTO_BEAM = "fixed",
            SPRING = "spring",
            GERBER = "gerber";

        public static bool isSupport(string type) => type != POINT_FORCE && type != MOMENT && type != DISTRIBUTED_FORCE;
    }
}
