/*
 * Base iOS controller for the design screen. Its lifecycle hooks hand off to the DesignView.
 * Shaking the device opens a fieldset edit session whose result is only written to debug output.
 */
using System;
using System.Threading.Tasks;
using System.Diagnostics;

using UIKit;
using Foundation;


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

using ixsavo.view.min;

namespace ixsavo.view.design
{
	class AbstractDesignViewActivity : PortableController<DesignView>
	{
		#region LifeCycle
		public override void initView()
		{ view.style(); }


		public override void wireEvents()
		{
			view.wireEvents();
		}

		public override void unwireEvents()
		{
			view.unwireEvents();
		}

		#endregion LifeCycle


		public override void deviceShaken()
		{
			// The task is discarded, so deviceShaken returns at once without waiting for the
			// interaction to end.
			_ = deviceShookAsync();
		}

		async Task<bool> deviceShookAsync()
		{
			var p = new clearview.fieldset_edit_session();

			p.requestCancelButtonTitle = "Whatever";


			// The callback writes the session's value to debug output and returns null to the
			// session.
			p.callback = (v) =>
			{
				Debug.WriteLine(v);
				return null;
			};


			await clearview.user_interaction_host._fieldsetInteraction(p);

			return true;
		}
	}
}
