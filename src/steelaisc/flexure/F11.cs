namespace ixsavo.steelaisc.flexure;

/// <summary>
/// The cap governs when Z &gt; 1.6 S: Fy 50, Z 10, S 5 gives min(500, 400) = 400.
/// </summary>
public class F11
{
	/// <summary>F11.1 (also F6.1) yielding: Mn = Fy Z, at most 1.6 Fy S.</summary>
	public static double yielding(double Fy, double Z, double S) => System.Math.Min(Fy * Z, 1.6 * Fy * S);
}
