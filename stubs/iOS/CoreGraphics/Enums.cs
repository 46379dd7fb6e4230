// Part of the iOS stand-in (stubs/iOS): the CoreGraphics enumerations the app names.
namespace CoreGraphics
{
    public enum CGLineCap { Butt, Round }
    public enum CGPathDrawingMode { FillStroke = 3 }
    public enum CGTextEncoding { MacRoman = 1 }
}
