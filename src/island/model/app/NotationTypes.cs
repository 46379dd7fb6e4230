/*
 * String constants that name the two number notations, scientific and engineering.
 */
namespace jalrofen.app {
static class NotationTypes {
	public const string scientific = "scientific";
	public const string engineering = "engineering";
}
}
