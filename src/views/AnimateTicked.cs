/*
 * Declares static animation methods that all share one callback shape: before, a tick receiving an
 * ITransitionController, then then. Only variable takes an explicit time argument; xslow, slow,
 * normal and fast omit it. CABasicAnimation is aliased as Animation.
 */
using System;
using CoreAnimation;
using CoreFoundation;
using Foundation;

using jalrofen.utils;

using Animation = CoreAnimation.CABasicAnimation;
using System.Runtime.CompilerServices;

namespace jalrofen.view
{
internal class AnimateTicked
{

[MethodImpl(MethodImplOptions.NoInlining)]
public static void variable(
    object animatedObject,
    double time,
    Action before,
    Action<ITransitionController> tick,
    Action then)
{
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void xslow(
    object animatedObject,
    Action before,
    Action<ITransitionController> tick,
    Action then)
    { }

[MethodImpl(MethodImplOptions.NoInlining)]
public static void slow(
    object animatedObject,
    Action before,
    Action<ITransitionController> tick,
    Action then)
    { }

[MethodImpl(MethodImplOptions.NoInlining)]
public static void normal(
    object animatedObject,
    Action before,
    Action<ITransitionController> tick,
    Action then)
    { }

[MethodImpl(MethodImplOptions.NoInlining)]
public static void fast(
    object animatedObject,
    Action before,
    Action<ITransitionController> tick,
    Action then)
    { }

[MethodImpl(MethodImplOptions.NoInlining)]
public AnimateTicked() { }
}

}
