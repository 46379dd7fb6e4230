namespace ixsavo.limitchecks
{
	internal struct load_ratios
	{
	}
}
