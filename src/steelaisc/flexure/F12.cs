namespace ixsavo.steelaisc.flexure;

public class F12
{
	/// <summary>F12.1 yielding: Mn = Fn S with Fn = Fy.</summary>
	public static double yielding(double Fy, double S) => Fy * S;
}
