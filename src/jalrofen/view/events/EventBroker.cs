using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen.core;

namespace jalrofen.view.events
{
    /// <summary>Hands each event raised to the listeners added for its type. A listener belongs to a view, whose listeners (and
    /// those of the views in it) are cleared at once.</summary>
    class EventBroker
    {
        readonly List<(object owner, Type type, Action<object> handler)> listeners = new List<(object, Type, Action<object>)>();

        public void addListener<T>(object owner, Action<T> handler) => listeners.Add((owner, typeof(T), e => handler((T)e)));

        public void raise<T>(T e)
        {
            foreach (var listener in listeners.Where(l => l.type == typeof(T)).ToArray()) listener.handler(e);
        }

        /// <summary>Removes the listeners of the view and of the views in it from the app's broker.</summary>
        public static void clearChildListeners(IPortableView view) => ServiceLocator.eventBroker.listeners.RemoveAll(l => within(l.owner as IPortableView, view));

        static bool within(IPortableView owner, IPortableView view) => owner != null && (ReferenceEquals(owner, view) || within(owner.Parent, view));
    }

    /// <summary>The app's theme changed: views style themselves again.</summary>
    class ThemeUpdatedEvent { }

    /// <summary>The design shown changed: views show it again.</summary>
    class ModelUpdatedEvent { }
}
