using System;

namespace clearview
{
	/// <summary>A set of fields the user is asked to edit, and what to do with the answer.</summary>
	class fieldset_edit_session
	{
		public string requestCancelButtonTitle;
		public Func<string, object> callback;
	}
}
