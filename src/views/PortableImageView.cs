namespace jalrofen.view
{
    /// <summary>A picture placed among the portable views.</summary>
    class PortableImageView : APortableView
    {
    }
}
