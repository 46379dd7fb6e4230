using jalrofen.app;
using jalrofen.view;

namespace jalrofen
{
	/// <summary>The platform's native dialogs.</summary>
	static class Native
	{
		/// <summary>An alert with the message and its buttons (the first accepts, the second cancels), not shown yet.</summary>
		public static INativeAlert alert(string title, string message, string[] buttons)
		{
			var alert = Platform.Current.UIFramework.createAlert();
			alert.initialize(message, buttons[0], null, buttons.Length > 1 ? buttons[1] : null);
			return alert;
		}
	}
}
