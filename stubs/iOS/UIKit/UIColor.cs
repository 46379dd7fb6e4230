// Part of the iOS stand-in (stubs/iOS): colours, fonts and images as plain values.
using CoreGraphics;
using Foundation;

namespace UIKit
{
    public class UIColor : NSObject
    {
        public readonly nfloat R, G, B, A;
        public UIColor(nfloat red, nfloat green, nfloat blue, nfloat alpha) { R = red; G = green; B = blue; A = alpha; }
        public static UIColor FromRGBA(nfloat red, nfloat green, nfloat blue, nfloat alpha) => new UIColor(red, green, blue, alpha);
        public static UIColor FromRGBA(byte red, byte green, byte blue, byte alpha) => new UIColor(red / 255f, green / 255f, blue / 255f, alpha / 255f);
        public UIColor ColorWithAlpha(nfloat alpha) => new UIColor(R, G, B, alpha);
        public void GetRGBA(out nfloat red, out nfloat green, out nfloat blue, out nfloat alpha) { red = R; green = G; blue = B; alpha = A; }
        public static UIColor Black { get; } = new UIColor(0, 0, 0, 1);
        public static UIColor White { get; } = new UIColor(1, 1, 1, 1);
        public static UIColor Red { get; } = new UIColor(1, 0, 0, 1);
        public static UIColor Green { get; } = new UIColor(0, 1, 0, 1);
        public static UIColor Clear { get; } = new UIColor(0, 0, 0, 0);
    }

    public class UIFont : NSObject
    {
        public UIFont(string name, nfloat size) { Name = name; PointSize = size; }
        public string Name { get; }
        public nfloat PointSize { get; }
        public static UIFont FromName(string name, nfloat size) => new UIFont(name, size);
        public static UIFont SystemFontOfSize(nfloat size) => new UIFont(".SFUI", size);
    }

    public class UIImage : NSObject
    {
        public UIImage(string name, CGSize size) { Name = name; Size = size; }
        public string Name { get; }
        public CGSize Size { get; }
        /// <summary>
        /// Always gives an image of empty size, even for a name that does not exist, while UIKit
        /// returns null for a missing image and the image's real size otherwise.
        /// </summary>
        public static UIImage FromBundle(string name) => new UIImage(name, CGSize.Empty);
        public static UIImage GetSystemImage(string name) => new UIImage(name, CGSize.Empty);
        public UIImage ApplyTintColor(UIColor color) => this;
        public void Draw(CGRect rect) { }
    }
}
