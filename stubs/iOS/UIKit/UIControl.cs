// Part of the iOS stand-in (stubs/iOS): UIControl keeps the handlers added for its events and runs them when an
// event is sent (as the system does when the user works the control).
using System;
using System.Collections.Generic;
using Foundation;

namespace UIKit
{
    [Flags]
    public enum UIControlEvent : ulong
    {
        TouchUpInside = 1 << 6,
        ValueChanged = 1 << 12,
        EditingDidBegin = 1 << 16,
        EditingChanged = 1 << 17,
        EditingDidEnd = 1 << 18,
    }

    public class UIControl : UIView
    {
        readonly List<(EventHandler handler, UIControlEvent events)> targets = new List<(EventHandler, UIControlEvent)>();

        public void AddTarget(EventHandler notification, UIControlEvent events) => targets.Add((notification, events));
        public void RemoveTarget(EventHandler notification, UIControlEvent events) => targets.Remove((notification, events));

        public void SendActionForControlEvents(UIControlEvent events)
        {
            foreach (var (handler, e) in targets.ToArray())
                if ((e & events) != 0) handler(this, EventArgs.Empty);
        }
    }
}
