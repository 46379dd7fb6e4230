/*
 * Standalone variant of the design screen that keeps the full DesignViewActivity behaviour.
 */
using UIKit;
using Foundation;
using CoreGraphics;


using unitsnet;

using jalrofen.general;
using jalrofen.utility;
using jalrofen.view;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.config;

using ixtaro.numerics;

using ixsavo.model;
using ixsavo.model.design;
using ixsavo.model.solvers;

using ixsavo.view.design.editor;


using static ixsavo.model.design.eif.bam_list_eif;


using Drawing = jalrofen.drawing;


namespace ixsavo.view.design
{
	class StandaloneDesignViewActivity : DesignViewActivity
	{
		/// <summary>
		/// Only calls the inherited initView, which styles the view.
		/// </summary>
		public override void initView()
		{
			base.initView();
		}
	}
}
