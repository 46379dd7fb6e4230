/*
 * Keys for common UI labels such as ok, cancel, copy and export_pdf.
 */
namespace jalrofen.apps.nls {
enum NLAppUI
{
	ok,
	no,
	yes,
	cancel,
	copy,
	delete,
	app_settings, 	
	document_options,
	export_pdf, 
	share_link,
	open_file
}
}
