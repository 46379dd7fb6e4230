namespace jalrofen.view
{
    /// <summary>A view or controller that holds input focus, and gives it up when another one takes it.</summary>
    interface FocusableView
    {
        void triggerClearInteractionConditionally(FocusableView excludedView);
        INativeView native();
    }
}
