/*
 * Shared helpers for native views. Wiring and unwiring set the view's flag and pass the call on to
 * each direct subview. runRecursively applies an action to a view and then, depth-first, to every
 * native view reached through strong-reference subviews.
 */
using System;

using Foundation;
using UIKit;
using CoreGraphics;

namespace jalrofen.view {
    internal class NativeViewHelper {
        internal static void wireEvents(INativeView self) {
            self.virtuallyWiredEvents = true;
            foreach (var subview in self.subviews) ((IPortableView)subview).wireEvents();
        }

        internal static void unwireEvents(INativeView self) {
            self.virtuallyWiredEvents = false;
            foreach (var subview in self.subviews) ((IPortableView)subview).unwireEvents();
        }

        public static void runRecursively(INativeView nview, Action<INativeView> a) {
            a(nview);
            foreach (var subview in nview.subviews) {
                // A subview that is not a strong-reference wrapper, or whose object is not a
                // native view, is skipped together with its children.
                if (subview is IStrongReferenceView simple) {
                    var o = simple.obj;
                    if (o is INativeView nativeView) {
                        runRecursively(nativeView, a);
                    }
                }
            }
        }
    }
}
