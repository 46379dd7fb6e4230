namespace ixtaro.drawing.structuredtext
{
	public static class Constructor
	{
		/// <summary>Structured text of the given parts (strings and separators) in order.</summary>
		public static StructuredText _concatenate(params object[] parts)
		{
			var t = new StructuredText();
			foreach (var p in parts) t.Add(p?.ToString());
			return t;
		}
	}
}
