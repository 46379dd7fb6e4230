/*
 * Holds the settings view's context: a document handle as a type and iOS handle pair.
 */
namespace ixsavo.view.settings
{
	internal struct document_settings_context
	{
		public (string type, string ios_document_handle) documentHandle {get;set;}
	}
}
