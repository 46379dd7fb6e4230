namespace jalrofen.services
{
	static class Version
	{
		/// <summary>
		/// A const: other assemblies keep the value they were built with.
		/// </summary>
		public static class Globals
		{
			/// <summary>The version of the analytics API the app speaks.</summary>
			public const string Api = "6";
		}
	}
}
