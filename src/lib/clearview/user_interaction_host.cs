using System.Threading.Tasks;
using jalrofen.app;

namespace clearview
{
	static class user_interaction_host
	{
		/// <summary>Shows the session's prompt through the platform's alert and hands the answer to its callback.</summary>
		public static async Task _fieldsetInteraction(fieldset_edit_session session)
		{
			var alert = Platform.Current.UIFramework.createAlert();
			alert.initialize("", session.requestCancelButtonTitle);
			var response = await alert.show();
			session.callback?.Invoke(response.text);
		}
	}
}
