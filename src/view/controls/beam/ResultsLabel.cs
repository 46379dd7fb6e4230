/*
 * Holds one results label: its text, an empty-value flag and an optional reaction sign.
 */
namespace ixsavo.view.beam
{
	public struct results_label
	{
		public string value;
		public bool isEmptyValue;
		public double? reactionResultSign;
	}
}
