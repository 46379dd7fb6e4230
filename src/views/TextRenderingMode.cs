namespace jalrofen.view
{
    /// <summary>How a label renders its text.</summary>
    enum TextRenderingMode { auto }
}
