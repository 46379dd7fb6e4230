namespace ixsavo.view.min.plot;

/// <summary>Three values kept together.</summary>
internal class triple<A, B, C>
{
	public A first;
	public B second;
	public C third;
}
