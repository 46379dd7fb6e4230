/*
 * Numpad key captions, each the same text as its digit.
 */
namespace ixsavo.view.numpad
{
	/// <summary>The numpad's key captions.</summary>
	static class localizable_string
	{
		public const string _0 = "0", _1 = "1", _2 = "2", _3 = "3", _4 = "4", _5 = "5", _6 = "6", _7 = "7", _8 = "8", _9 = "9";
	}
}
