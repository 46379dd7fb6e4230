namespace jalrofen.view
{
    /// <summary>A value that may be missing (new optional&lt;T&gt;() has none).</summary>
    struct optional<T>
    {
        public bool hasValue;
        public T value;

        public bool isPresent => hasValue;
        public bool isEmpty => !hasValue;
        public T get() => value;
    }
}
