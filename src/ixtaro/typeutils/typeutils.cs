namespace ixtaro.typeutils
{
	internal static class typeutils
	{
		/// <summary>Runs <paramref name="action"/> on each item with its index.</summary>
		public static void ForEach<T>(this System.Collections.Generic.IEnumerable<T> items, System.Action<T, int> action)
		{
			int i = 0;
			foreach (var item in items)
				action(item, i++);
		}
	}
}
