/*
 * Shows the appraising progress icon, then awaits a "Generating Report" alert with try again,
 * cancel and open buttons, drawn without user-unit coordinates, and hides the icon only after the
 * alert has returned.
 */
using System.Threading.Tasks;
using frame.model.beam;
using jalrofen.view;
using ixsavo.calculation;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.settings.general;
using ixsavo.view.controllers;
using ixsavo.view.design.plot.bottomruler;
using ixsavo.view.design.plot.ruler;
using ixsavo.view.design.tape;

namespace ixsavo.view.design.controller
{
	internal static class ExportController
	{
		public static async Task getRevisionPdf(
			string revision,
			jalrofen.app.user_context user,
			string title,
			INativeView nativeView
		)
		{
			var success = await client.progress_icon.appraising
				.REAL_get_progress_icon_promise().show();

			var result = await client.alert_dialog_view.REAL_alert_message_show(
				header: "Generating Report",
				message: "",
				buttons: new[] { "try_again", "cancel", "open" },
				useUMCoordinates: false
			);

			await success.hide();
		}
	}

}
