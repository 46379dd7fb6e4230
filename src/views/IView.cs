namespace jalrofen.view
{
    /// <summary>A view's layout state.</summary>
    interface IView
    {
        /// <summary>Whether the view has been laid out at its size.</summary>
        bool isLayoutKnown { get; }
    }
}
