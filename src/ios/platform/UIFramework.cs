/*
 * Exposes the iOS framework instance as UIFramework.Current. The value is read once from
 * NativeIosUIFramework.Current when the static initializer runs and is never reassigned.
 */
using jalrofen.app;
using jalrofen.view;
using UIKit;
using jalrofen.drawing;
using graphics = jalrofen.drawing;
using CoreGraphics;
using ixsavo.view.forms.standard;
using ixsavo.view.crosssections.library;
using static ixsavo.view.forms.samples.ExampleViews;
using Foundation;
using jalrofen.fragments;
using jalrofen.vectors;
using static ixsavo.view.crosssections.generator.CrossSectionGenerator;
using Portable;
using jalrofen.core.config;
using System.Runtime.CompilerServices;

namespace jalrofen.view
{
    class UIFramework
    {
        public static IUIFramework Current { [MethodImpl(MethodImplOptions.NoInlining)] get; } = NativeIosUIFramework.Current;
    }
}
