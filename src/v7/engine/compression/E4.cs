namespace ixsavo.steelaisc.compression;

static class E4
{

}

record effective_length
{
	public double L_cx { get; init; }
	public double L_cy { get; init; }
	public double L_cz { get; init; }
}
