// Part of the iOS stand-in (stubs/iOS): CoreGraphics geometry.
namespace CoreGraphics
{
    public struct CGPoint
    {
        public nfloat X, Y;
        public CGPoint(nfloat x, nfloat y) { X = x; Y = y; }
        public CGPoint(double x, double y) { X = (nfloat)x; Y = (nfloat)y; }
        public static readonly CGPoint Empty;
        public override string ToString() => $"{{X={X}, Y={Y}}}";
    }

    public struct CGSize
    {
        public nfloat Width, Height;
        public CGSize(nfloat width, nfloat height) { Width = width; Height = height; }
        public CGSize(double width, double height) { Width = (nfloat)width; Height = (nfloat)height; }
        public static readonly CGSize Empty;
        public static bool operator ==(CGSize a, CGSize b) => a.Width == b.Width && a.Height == b.Height;
        public static bool operator !=(CGSize a, CGSize b) => !(a == b);
        public override bool Equals(object o) => o is CGSize s && s == this;
        public override int GetHashCode() => (Width, Height).GetHashCode();
    }

    public struct CGRect
    {
        public CGPoint Location;
        public CGSize Size;
        public CGRect(nfloat x, nfloat y, nfloat width, nfloat height) { Location = new CGPoint(x, y); Size = new CGSize(width, height); }
        public CGRect(double x, double y, double width, double height) : this((nfloat)x, (nfloat)y, (nfloat)width, (nfloat)height) { }
        public CGRect(CGPoint location, CGSize size) { Location = location; Size = size; }
        public static readonly CGRect Empty;
        public nfloat X { get => Location.X; set => Location.X = value; }
        public nfloat Y { get => Location.Y; set => Location.Y = value; }
        public nfloat Width { get => Size.Width; set => Size.Width = value; }
        public nfloat Height { get => Size.Height; set => Size.Height = value; }
        public nfloat Left => X;
        public nfloat Top => Y;
        public nfloat Right => X + Width;
        public nfloat Bottom => Y + Height;
        public nfloat GetMidX() => X + Width / 2;
        public nfloat GetMidY() => Y + Height / 2;
        public bool Contains(CGPoint p) => p.X >= X && p.X < Right && p.Y >= Y && p.Y < Bottom;
        public override string ToString() => $"{{X={X},Y={Y},Width={Width},Height={Height}}}";
    }

    public struct CGAffineTransform
    {
        public nfloat xx, yx, xy, yy, x0, y0;
        public CGAffineTransform(nfloat xx, nfloat yx, nfloat xy, nfloat yy, nfloat x0, nfloat y0)
        {
            this.xx = xx; this.yx = yx; this.xy = xy; this.yy = yy; this.x0 = x0; this.y0 = y0;
        }
        public static CGAffineTransform MakeIdentity() => new CGAffineTransform(1, 0, 0, 1, 0, 0);
        public static CGAffineTransform Scale(CGAffineTransform t, nfloat sx, nfloat sy) =>
            new CGAffineTransform(t.xx * sx, t.yx * sx, t.xy * sy, t.yy * sy, t.x0, t.y0);
    }
}
