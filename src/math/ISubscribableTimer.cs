namespace jalrofen.utils
{
	// The animation timer that the app's services hand out.
	interface ISubscribableTimer
	{
	}
}
