/*
 * Declares the width_thickness_ratio record, which holds a lambda and its lambda_r, both
 * init-only, plus a get-only slenderness value.
 */
namespace ixsavo.steelaisc.compression;

using ixsavo.limit_checks;
using ixsavo.limitchecks;
using ixsavo.solver.exceptions;
using ixtaro.units;
using ixtaro.numerics;
using beamer.model.shape;
using ixsavo.model.solver;
using ixtaro.vector;
using ixtaro.frame.model;
using ixsavo.service.calculation;
using beamer.model.material;

record width_thickness_ratio
{
	public double lambda { get; init; }
	public double lambda_r { get; init; }
	public slenderness slenderness { get; }
}
