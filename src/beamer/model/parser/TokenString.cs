/*
 * Wraps a Token array; a default instance holds a null tokens field.
 */
using hydrogen;
using hydrogen.platform;
namespace beamer.model.parser {
struct TokenString {
	public Token[] tokens;
}
}
