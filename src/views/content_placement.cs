namespace jalrofen.view
{
    /// <summary>Where a button's content (its caption and icon) sits in it.</summary>
    class content_placement
    {
        public HorizontalAlignment horizontalAlignment;
        public VerticalAlignment verticalAlignment;
    }

    enum HorizontalAlignment { CENTER }

    enum VerticalAlignment { MIDDLE }
}
