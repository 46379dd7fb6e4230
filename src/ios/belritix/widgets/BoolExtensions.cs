namespace jalrofen {
    internal static class BoolExtensions {
        /// <summary>Sets the flag to the value; true when that changed it.</summary>
        public static bool toggle(this bool value, ref bool flag) {
            var changed = flag != value;
            flag = value;
            return changed;
        }
    }
}
