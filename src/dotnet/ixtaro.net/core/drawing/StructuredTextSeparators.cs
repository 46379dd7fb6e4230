namespace ixtaro.drawing.structuredtext
{
	public static class StructuredTextSeparators
	{
		/// <summary>
		/// A single newline character, with no carriage return before it.
		/// </summary>
		public const string LINE_FEED = "\n";
	}
}
