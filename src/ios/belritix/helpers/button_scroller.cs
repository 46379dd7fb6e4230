namespace jalrofen.view {
    /// <summary>The scrolling of the view a button sits in, as the button hears of it.</summary>
    internal class button_scroller {
        public event System.Action<IPortableView> onDoingBeginInteraction;
        /// <summary>The scroll view began to move (the sender is the scroll view).</summary>
        public void beginInteraction(IPortableView sender) => onDoingBeginInteraction?.Invoke(sender);
    }
}
