/*
 * Declares static UI helpers: one takes an optional FocusableView sender, and a generic one takes
 * a context, a FocusContext, an optional callback receiving an object and a nullable user_context.
 */
using System;
using System.Runtime.CompilerServices;

using jalrofen.analytics;
using jalrofen.app;
using jalrofen.view;

using static jalrofen.utils.EventUtils;

namespace jalrofen.utils
{
internal static class UIFrameworkUtils
{

[MethodImpl(MethodImplOptions.NoInlining)]
public static void clearAllFocus(FocusableView sender = null)
{
}

/// <summary>
/// The constraint lets only IPortableController types be passed as T, checked at compile time.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void leaveToController<T>(
    object context, FocusContext focusContext,
    Action<object> afterPop = null, user_context? userContext = null) where T : IPortableController
{
}

}
}
