/*
 * Static helpers that take a view, a showing flag or a layout callback for showing and hiding
 * views; all three bodies are empty, so calls return at once and the callback never runs.
 */
using System;
using System.Runtime.CompilerServices;
using jalrofen.view;

namespace ixsavo.view.components
{
    static class TransitionAnimation
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void layout(bool showing, IPortableView view)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void animateIn(IPortableView view, Action layoutCallback)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void animateOut(Action layoutCallback)
        {
        }
    }

}
