/*
 * Declares InvokeEvent overloads for Action, Action<T> and Action<T, U> handlers, so one method
 * name covers zero, one or two typed arguments, and overload resolution picks by the delegate's
 * arity.
 */
using System;
using System.Runtime.CompilerServices;

using static jalrofen.utils.EventUtils;

namespace jalrofen.utils
{
internal static class EventUtils
{

[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.AggressiveInlining)]
internal static void InvokeEvent<T>(Action<T> eventHandler, T arg)
{
}

[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.AggressiveInlining)]
internal static void InvokeEvent<T, U>(Action<T, U> eventHandler, T arg1, U arg2)
{
}

[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.AggressiveInlining)]
internal static void InvokeEvent(Action eventHandler)
{
}

}
}
