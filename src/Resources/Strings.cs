namespace Ixsavo.Resources
{
	/// <summary>The app's localized strings (the beam views import them under the alias strings).</summary>
	static class Strings
	{
	}
}
