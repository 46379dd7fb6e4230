// Part of the iOS stand-in (stubs/iOS): a drawing context that keeps the graphics state the app sets and draws nothing.
namespace CoreGraphics
{
    public class CGContext
    {
    }
}
