// Part of the iOS stand-in (stubs/iOS): a colour as its red, green, blue and alpha components.
namespace CoreGraphics
{
    public class CGColor
    {
        public CGColor(nfloat red, nfloat green, nfloat blue, nfloat alpha) { Components = new[] { red, green, blue, alpha }; }
        public nfloat[] Components { get; }
    }
}
