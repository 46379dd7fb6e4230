using System.Runtime.CompilerServices;

using jalrofen.vectors;
using jalrofen.drawing;
using beamer.view.render.executor;
using jalrofen.view;
using jalrofen.event_queue;
using ixtaro.numerics;
using beamer.common.render;

using ixsavo.entry;
using ixsavo.entry.design;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.solver;
using ixsavo.util;
using ixsavo.view.app;
using ixsavo.view.design;
using frame.view.editor.render;
using frame.model.@file;

namespace frame.view.editor.view
{
	/// <summary>
	/// Context management for an <see cref="EditDesignView" />.
	/// </summary>
	public struct edit_frame_design_context
	{
		/// <summary>
		/// Null when there is no external file reference.
		/// </summary>
		public (string, string, string)? externalFile {get;set;}

		/// <summary>
		/// The context setting of the collection relating to which this document
		/// file should be managed, if any.  Collections can be nested, so this is the
		/// full set of IDs beginning the top-level collection and concluding the one
		/// to which this FrameDesignFile belongs.
		/// </summary>
		public string collection {get;set;}
		
		/// <summary>
		/// The ID of this FrameDesignFile model, a unique ID that will never be changed
		/// in order to maintain links.
		/// </summary>
		public string frameDesignId {get;set;}
	}
}
