/*
 * A portable list view whose keys are strings and whose rows are (id, label) pairs; its create,
 * wireEvents and unwireEvents overrides hand straight to the base list view.
 */
using System;
using System.Runtime.CompilerServices;

using jalrofen.drawing;
using jalrofen.vectors;
using beamer.view.render.executor;
using jalrofen.view;
using jalrofen.app;
using BoldWeight = beamer.view.render.executor.FontWeight;
using jalrofen.event_queue;
using jalrofen.util;

using ixsavo.util;
using ixsavo.view.design;
using ixsavo.view.manage;
using ixsavo.model.design;
using ixsavo.model.@file;
using ixsavo.entry;
using frame.model.@file;

namespace ixsavo.view.home
{
	class CardListView : PortableListView<string, (string id, string label)>
	{
		/// <summary>
		/// Properties with a setter and no getter, so callers can assign them but not read them
		/// back.
		/// </summary>
		public user_context userContext {set{}}
		public Action<(string id, string label)> onDelete {set{}}
		public Func<(string id, string label), string> onCopy {set{}}

		/// <summary>
		/// NoInlining keeps this method its own call frame rather than letting the JIT fold it into
		/// callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void create()
		{
			// Runs the base view's creation; this override adds nothing before or after it.
			base.create();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void wireEvents()
		{
			// Event wiring is left entirely to the base view.
			base.wireEvents();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void unwireEvents()
		{
			// Unwiring is left entirely to the base view, mirroring wireEvents.
			base.unwireEvents();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void displayEllipsisMenu(INativeView sourceView, (string id, string label) row)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void reloadCards()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void openBeamDesign(BeamAnalysisModel model)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void openFrameDesign(FrameDesignFile model)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void onRowEllipsis(INativeView nativeView, (string id, string label) rowData)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void onMenuCommand(string command, (string id, string label) data)
		{
		}
	}
}
