namespace frame.view.editor.render {
    /// <summary>What the frame editor tells the user about the frame's analysis.</summary>
    static class editor_message {
        /// <summary>
        /// Each case names a step the user is told to take: a support, more supports, a load.
        /// </summary>
        public enum _case { addSupport, addMoreSupports, addLoad }
    }

    /// <summary>What the analysis itself reports.</summary>
    static class system_message {
        public enum Cases { fatalError, equilibriumChecksFailed, someLoadsIgnored }
    }
}
