/*
 * Holds the input for one width-to-thickness lookup: a section type string, a symmetry flag, E and
 * Fy, and optional section dimensions and moduli.
 */
namespace ixsavo.steelaisc.slenderness;
public record table_b4_1b_input
{
    public string type { get; init; }
    public bool isSymmetric { get; init; }
    public double E { get; init; }
    public double Fy { get; init; }
    /// <summary>
    /// These nullable values stay null unless an object initializer sets them, because every
    /// property is init-only.
    /// </summary>
    public double? b { get; init; }
    public double? d { get; init; }
    public double? outer_diameter_D { get; init; }
    public double? flange_thickness_tf { get; init; }
    public double? thickness { get; init; }
    public double? h { get; init; }
    public double? h_c { get; init; }
    public double? h_p { get; init; }
    public double? t_w { get; init; }
    public double? S_xc { get; init; }
    public double? S_xt { get; init; }
    public double? Zx { get; init; }
    public double? Sx { get; init; }
}
