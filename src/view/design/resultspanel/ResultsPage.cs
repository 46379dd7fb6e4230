/*
 * Contract for a results panel page: it takes ruler and pointer updates through two receiveProps
 * overloads, can invalidate its diagrams, clear interaction except on one given view, and has a
 * title.
 */
using System.Runtime.CompilerServices;

using jalrofen.drawing;
using jalrofen.vectors;
using beamer.view.render;
using beamer.view.render.executor;
using jalrofen.view;

using ixsavo.entry;
using ixsavo.util;
using ixsavo.model.calculation;
using ixsavo.view.design.plot.bottomruler;

namespace ixsavo.view.design.resultspanel
{
	interface ResultsPage : IPortableView
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		void receiveProps(PlotsBottomRulerViewModel update);

		/// <summary>
		/// The update is nullable, so a page must accept null here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void receiveProps(vertical_pointer_results? update);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void invalidateDiagrams();

		[MethodImpl(MethodImplOptions.NoInlining)]
		void triggerClearInteractionConditionally(FocusableView excludedView);

		string title {get;}
	}
}
