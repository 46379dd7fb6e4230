namespace jalrofen.numeric.nested
{
	/// <summary>A value that may be missing.</summary>
	struct option<T>
	{
		public readonly bool hasValue;
		public readonly T value;

		public option(T value)
		{
			this.value = value;
			hasValue = true;
		}
	}
}
