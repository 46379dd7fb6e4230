namespace jalrofen.utils
{
	/// <summary>The app's animation clock, which animations subscribe to.</summary>
	interface ISubscribableTimer
	{
	}
}
