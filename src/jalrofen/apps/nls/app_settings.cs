/*
 * Keys for app settings labels, including the names of the engineering and scientific notations.
 */
namespace jalrofen.apps.nls {
enum NLAppSettings {
	units,
	cross_section_databases,
	significant_figures,
	notation,
	sign_convention,
	engineering,
	scientific	
}
}
