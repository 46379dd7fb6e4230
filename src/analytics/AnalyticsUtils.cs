/*
 * Declares an analytics helper whose static methods take caller code as a synchronous Action or an
 * asynchronous Func<Task>, some with an optional silence flag. Private members take an Exception
 * and an event name, or have no parameters. Every member is marked NoInlining, so the JIT never
 * inlines it and each stays its own frame in stack traces.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using jalrofen.app;
using jalrofen.utils;

using static jalrofen.utils.EventUtils;

namespace jalrofen.analytics
{
internal class AnalyticsUtils
{

[MethodImpl(MethodImplOptions.NoInlining)]
public AnalyticsUtils() { }

[MethodImpl(MethodImplOptions.NoInlining)]
public static void wrapMainMethod(Action action, bool silence = true)
{
}

[MethodImpl(MethodImplOptions.NoInlining)]
private static async void wrapAsyncMethod(Func<Task> action, bool silence = true)
{
}

[MethodImpl(MethodImplOptions.NoInlining)]
private static void tryReportUnhandledException(Exception e, string eventName)
{
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void wrapEntryPoint(Action action)
{
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void wrapExitPoint(Action action)
{
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void wrapInterfacePoint(Action action)
{
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void wrapSeparateThread(Func<Task> action)
{
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void wireUpAndTriggerAnalytics()
{
}

[MethodImpl(MethodImplOptions.NoInlining)]
private static void listenForUnhandledExceptions()
{
}

}
}
