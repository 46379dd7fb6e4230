namespace jalrofen.utils
{
	// Handed to an animation's tick and end callbacks.
	interface ITransitionController
	{
	}
}
