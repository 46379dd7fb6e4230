namespace jalrofen.system
{
	/// <summary>How long (ms) a throttled action waits after the last one.</summary>
	static class debounceDelays
	{
		public const int slow = 250;
	}
}
