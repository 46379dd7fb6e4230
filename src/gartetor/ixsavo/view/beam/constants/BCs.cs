using ixsavo.model.design.loads;

namespace beamer.common.constants
{
	/// <summary>The types of the things placed on a beam, as a LoadModel/LoadModelEx/ConstraintModel's type holds them.</summary>
	static class BCs
	{
		public const string POINT_FORCE = LoadType.Force;
		public const string MOMENT = LoadType.Moment;
		public const string DISTRIBUTED_FORCE = LoadType.Distributed;

		public const string PUSH_PULL_SUPPORT = "simple";
		public const string HINGE = "hinge";
		public const string GERBER = "gerber";
		public const string HORIZONTAL_ROLLER_SUPPORT = "horizontal_roller";
		public const string VERTICAL_ROLLER_SUPPORT = "vertical_roller";
		public const string SPRING = "spring";
		public const string STICK_INTO_BEAM = "fixed";

		public static bool isSupport(string type) => type != POINT_FORCE && type != MOMENT && type != DISTRIBUTED_FORCE;
	}
}
