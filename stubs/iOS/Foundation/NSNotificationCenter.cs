// Part of the iOS stand-in (stubs/iOS): the notification centre keeps its observers and calls them when a
// notification of their name is posted.
using System;
using System.Collections.Generic;

namespace Foundation
{
    public class NSNotificationCenter : NSObject
    {
        class Observer : NSObject
        {
            internal string name;
            internal Action<NSNotification> handler;
        }

        readonly List<Observer> observers = new List<Observer>();

        public static NSNotificationCenter DefaultCenter { get; } = new NSNotificationCenter();

        public NSObject AddObserver(NSString aName, Action<NSNotification> notify)
        {
            var o = new Observer { name = aName, handler = notify };
            observers.Add(o);
            return o;
        }

        public void RemoveObserver(NSObject observer) => observers.Remove(observer as Observer);

        public void PostNotificationName(string aName, NSObject anObject)
        {
            var n = new NSNotification(aName);
            foreach (var o in observers.ToArray())
                if (o.name == aName) o.handler(n);
        }
    }
}
