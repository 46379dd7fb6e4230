/*
 * Holds a flexure_limiting_ratio with its lambda, lambda_p and lambda_r values; every property is
 * init-only.
 */
namespace ixsavo.steelaisc.slenderness;
internal record table_b4_1b_result
{
    public flexure_limiting_ratio ratio { get; init; }
    public double lambda { get; init; }
    public double lambda_p { get; init; }
    public double lambda_r { get; init; }
}
