// Part of the iOS stand-in (stubs/iOS): the current graphics context of a display pass.
using System.Collections.Generic;
using CoreGraphics;

namespace UIKit
{
    public static class UIGraphics
    {
        static readonly Stack<CGContext> contexts = new Stack<CGContext>();
        public static CGContext GetCurrentContext() => contexts.Count > 0 ? contexts.Peek() : null;
        public static void PushContext(CGContext context) => contexts.Push(context);
        public static void PopContext() => contexts.Pop();
    }
}
