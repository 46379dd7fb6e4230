/*
 * Defines string tags for units. Each constant is set through nameof, so its value is its own
 * identifier text.
 */
namespace ixtaro.numerics.Semantics
{
	/// <summary>Tags naming the unit a value is meant in.</summary>
	internal static class unit_semantic
	{
		public const string dimensionless = nameof(dimensionless);
		public const string ft = nameof(ft);
		/// <summary>
		/// An underscore is needed because in is a C# keyword, and nameof keeps it, so this tag is
		/// "in_" and differs from inch.
		/// </summary>
		public const string in_ = nameof(in_);
		public const string inch = nameof(inch);
		public const string kip = nameof(kip);
		public const string kion_per_ft = nameof(kion_per_ft);
		public const string kion_per_in = nameof(kion_per_in);
		public const string m = nameof(m);
		public const string cm = nameof(cm);
		public const string mm = nameof(mm);
		public const string in4 = nameof(in4);
		public const string mm4 = nameof(mm4);
		public const string cm4 = nameof(cm4);
		public const string m4 = nameof(m4);
		public const string lbf = nameof(lbf);
		public const string MN = nameof(MN);
		public const string N = nameof(N);
	}
}
