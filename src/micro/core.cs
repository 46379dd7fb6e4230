namespace micro
{
    /// <summary>Small helpers the design editor's views share.</summary>
    static class core
    {
        /// <summary>Empty values.</summary>
        public static class zero
        {
            public static T[] array<T>() => System.Array.Empty<T>();
        }
    }

    /// <summary>A rational number (the design editor's views name it, as real or r).</summary>
    struct rational { }
}
