/*
 * Keys for app messages: an internal error, and the title and message of a network error.
 */
namespace jalrofen.apps.nls {
enum NLAppMessages {
	internal_error,
	network_error_title,
	network_error_message
}
}
