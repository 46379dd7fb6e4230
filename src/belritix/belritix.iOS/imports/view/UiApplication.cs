namespace jalrofen.view {
    /// <summary>What native views ask of the running app.</summary>
    static class UiApplication {
        /// <summary>
        /// Passes the feedback straight to the native framework, without checks.
        /// </summary>
        public static void performFeedbackWithStrength(HapticFeedback strength) => NativeIosUIFramework.haptic(strength);
    }
}
