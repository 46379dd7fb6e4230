namespace jalrofen.apps.calculator {
// The calculators' texts in English.
static class calculators_en
{
	public const string tap_to_include = "Tap to include the beam's weight";
	public const string tap_to_exclude = "Tap to exclude the beam's weight";
}
}
