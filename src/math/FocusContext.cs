namespace jalrofen.utils
{
	/// <summary>Where input focus goes back to when a controller is left.</summary>
	class FocusContext
	{
	}
}
