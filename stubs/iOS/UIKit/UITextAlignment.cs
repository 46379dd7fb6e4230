// Part of the iOS stand-in (stubs/iOS): text alignment of labels and text fields.
namespace UIKit
{
    public enum UITextAlignment { Left, Center, Right, Justified, Natural }
}
