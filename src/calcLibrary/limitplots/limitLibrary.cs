/*
 * Builds AISC steel strength parameters from a design's optional limits, then checks a solved beam
 * against them. `parameters` takes each factor from the limits where one is given and otherwise
 * uses the library default. Its returned flexure, shear, tension and compression parameters are
 * what `check` reads. `check` turns nominal strengths into available strengths for the chosen
 * design method and takes demands from the strength-case plots and deflections from the service
 * cases. It writes all of these into the passed results and returns those results together with
 * the demand-to-capacity ratios.
 */
using ixsavo.calculation;
using ixsavo.model.equations;
using ixsavo.model.calculation;
using static ixsavo.model.equations.coefficient_equations;
using ixsavo.design.model.Loads;
using ixsavo.model.design;
using static ixsavo.model.unit.StandardUnits;
using ixtaro.numerics;
using ixsavo.model.material;
using ixsavo.model.strength;
using static frame.model.solver.limits;
using System.Linq;
using ixsavo.model.plots;

namespace ixsavo.model.limitplots {
	internal static class LimitPlots {
		/// <summary>
		/// The design's strength parameters: the factors its limits set, else AISC's (for shear, G2.1(a)'s on the stocky webs
		/// of rolled I-shapes); the unbraced length it sets, else the longest span; Cb = 1; K = 1 unless set.
		/// </summary>
		public static strength_analysis parameters(minimal_beam_setup_model setup, section_properties profile, double longestSpan)
		{
			// Missing limits become an empty limits model, so each field reads as null and its
			// default applies.
			var limits = setup.limits ?? new limits_model();
			// For example, or(null, 3) gives 3 and or(2m, 3) gives 2.
			double or(decimal? value, double standard) => value is { } v ? (double)v : standard;
			// Nominal shear is computed here without stiffener spacing only to learn whether the
			// profile is a rolled I, which picks the default shear factors.
			var rolledI = ixsavo.steelaisc.shear.Shear.nominal(profile, null).rolledI;
			// When no unbraced length is set, the longest span is used, and usesUnbracedLength
			// records which case applied.
			var unbraced = limits.unbracedLength is { } lb ? BeamSolverModelAdapter.si(lb) : longestSpan;
			return new strength_analysis
			{
				profile = profile,
				flexure = new flexure_params
				{
					safetyFactor = or(limits.flexureSafetyFactor, steelaisc.Flexure.SAFETY_FACTOR),
					resistanceFactor = or(limits.flexureResistanceFactor, steelaisc.Flexure.RESISTANCE_FACTOR),
					unbracedLength = unbraced, usesUnbracedLength = limits.unbracedLength != null, Cb = 1, maxSpanLength = longestSpan,
				},
				shear = new shear_params
				{
					safetyFactor = or(limits.shearSafetyFactor, rolledI ? steelaisc.shear.Shear.ROLLED_I_SAFETY_FACTOR : steelaisc.shear.Shear.SAFETY_FACTOR),
					resistanceFactor = or(limits.shearResistanceFactor, rolledI ? steelaisc.shear.Shear.ROLLED_I_RESISTANCE_FACTOR : steelaisc.shear.Shear.RESISTANCE_FACTOR),
					stiffenerSpacing = limits.transverseStiffenerSpacing is { } a ? BeamSolverModelAdapter.si(a) : null,
				},
				tension = new tension_params
				{
					yieldingSafetyFactor = or(limits.tensionYieldingSafetyFactor, steelaisc.tension.Tension.YIELDING_SAFETY_FACTOR),
					ruptureSafetyFactor = or(limits.tensionRuptureSafetyFactor, steelaisc.tension.Tension.RUPTURE_SAFETY_FACTOR),
					yieldingResistanceFactor = or(limits.tensionYieldingResistanceFactor, steelaisc.tension.Tension.YIELDING_RESISTANCE_FACTOR),
					ruptureResistanceFactor = or(limits.tensionRuptureResistanceFactor, steelaisc.tension.Tension.RUPTURE_RESISTANCE_FACTOR),
					effectiveNetAreaFactor = or(limits.effectiveNetAreaFactor, TensionLimit.defaultEffectiveNetAreaFactor),
				},
				compression = new compression_params
				{
					safetyFactor = or(limits.compressionSafetyFactor, steelaisc.compression.Compression.SAFETY_FACTOR),
					resistanceFactor = or(limits.compressionResistanceFactor, steelaisc.compression.Compression.RESISTANCE_FACTOR),
					kx = or(limits.kx, 1), ky = or(limits.ky, 1), kz = or(limits.kz, 1),
				},
			};
		}

		/// <summary>
		/// The AISC checks of a design method (ASD: Rn/Ω, else φRn): the available flexural, shear, tensile and compressive
		/// strengths against the largest internal forces of the strength cases, and each span's largest deflection in the
		/// service cases against its length over the limit's denominator. The results keep, for each check, the available
		/// strength (_s, deflection _fs), the largest demand (_IS) and their ratio (_ff), and the available strength of each
		/// flexural, tensile and compressive limit state (_limit_states).
		/// </summary>
		public static (full_results results, ixsavo.limitchecks.load_ratios ratios) check(full_results results, strength_analysis strength,
			string designMethod, full_results[] strengthCases, full_results[] serviceCases, double deflectionDenominator)
		{
			// Only the strings "ASD" and "US ASD" select ASD; any other value uses resistance
			// factors.
			var (s, asd) = (strength.profile, designMethod is "ASD" or "US ASD");
			// For example, ASD with safety factor 2 gives 0.5 times the nominal strength, while
			// LRFD with resistance factor 0.9 gives 0.9 times it.
			double factor(double safety, double resistance) => asd ? 1 / safety : resistance;
			// The governing strength is the smallest value among the limit states that apply.
			double? governing(params strength_result[] r) => r.Where(x => !x.notApplicable).Select(x => x.value).Min();
			// Scans every plotted point of every strength case through the demand mapping; a case
			// with a null curve adds nothing, and with no points at all the demand is 0.
			double largest(System.Func<shear_moment_deflection_plots, NumericVector> curve, System.Func<double, double> demand) =>
				strengthCases.SelectMany(c => Enumerable.Range(0, curve(c.plots)?.Count ?? 0).Select(i => demand(curve(c.plots)[i].value))).DefaultIfEmpty(0).Max();

			var (f, sh, t, c) = (strength.flexure, strength.shear, strength.tension, strength.compression);
			// A missing unbraced length becomes 0 here, and that value feeds both flexure and
			// every effective length.
			var lb = f.unbracedLength ?? 0;
			var flexure = steelaisc.Flexure.strength(s, lb, f.Cb ?? 1, factor(f.safetyFactor, f.resistanceFactor));
			var tension = steelaisc.tension.Tension.strength(s, t.effectiveNetAreaFactor, factor(t.yieldingSafetyFactor, t.yieldingResistanceFactor), factor(t.ruptureSafetyFactor, t.ruptureResistanceFactor));
			// Each effective length is K times lb, so kx 1.2 with lb 4 gives L_cx 4.8; kx and ky
			// fall back to 1, but kz has no fallback here.
			var compression = steelaisc.compression.Compression.strength(s, new steelaisc.compression.effective_length { L_cx = (c.kx ?? 1) * lb, L_cy = (c.ky ?? 1) * lb, L_cz = c.kz * lb }, factor(c.safetyFactor, c.resistanceFactor));
			var shear = strength_result.available(steelaisc.shear.Shear.nominal(s, sh.stiffenerSpacing).Vn, factor(sh.safetyFactor, sh.resistanceFactor));

			// Pairs each span's peak absolute deflection with its allowed value L / denominator
			// and keeps the pair with the highest ratio. For example, 10 at span 6000 with
			// denominator 360 is allowed 16.7, a ratio of 0.6. With no spans, (0, 1) gives zero
			// deflection.
			var (deflection, allowed) = serviceCases.SelectMany(r => r.equations.Select(span =>
			{
				// Both bounds are inclusive, so a point on a shared support counts for both spans.
				var inSpan = Enumerable.Range(0, r.plots.X.Count).Where(i => r.plots.X[i].value >= span.subProblem.left && r.plots.X[i].value <= span.subProblem.right);
				return (inSpan.Select(i => System.Math.Abs(r.plots.Deltas[i].value)).DefaultIfEmpty(0).Max(), span.subProblem.L / deflectionDenominator);
			})).DefaultIfEmpty((0.0, 1.0)).MaxBy(d => d.Item1 / d.Item2);

			// `checkOf` returns available, demand, ratio and the raw ratio; when results are not
			// displayable, only available is kept and the ratio is null.
			strength_result value(double? v) => v is { } x ? new strength_result { value = x } : new strength_result { notApplicable = true };
			(strength_result, strength_result, strength_result, double?) checkOf(double? available, double demand) => results.displayResults // else the beam could not be solved: no demand
				? (value(available), value(demand), value(demand / available), demand / available) : (value(available), value(null), value(null), null);
			// Moments are taken as absolute values, so sagging and hogging count alike.
			var m = checkOf(governing(flexure.yielding, flexure.lateralTorsionalBuckling, flexure.flangeLocalBuckling), largest(p => p.Moments, System.Math.Abs));
			var v = checkOf(shear.notApplicable ? null : shear.value, largest(p => p.Forces, System.Math.Abs));
			// Positive axial force is read as tension.
			var tn = checkOf(governing(tension.yielding, tension.rupture), largest(p => p.ForcesX, n => n));
			// Compression negates the axial force, so the most negative force governs.
			var cp = checkOf(governing(compression.flexuralBucklingXX, compression.flexuralBucklingYY, compression.torsionalBuckling), largest(p => p.ForcesX, n => -n));
			// The allowed deflection acts as the available value and the governing deflection as
			// the demand.
			var d = checkOf(allowed, deflection);
			// Copies the input parameters and profile back into the results alongside the check
			// values.
			results.flexure = f; results.shear = sh; results.tension = t; results.compression = c; results.profile = s;
			(results.flexure_bending_s, results.flexure_bending_IS, results.flexure_bending_ff, _) = m;
			(results.shear_s, results.shear_IS, results.shear_ff, _) = v;
			(results.tension_s, results.tension_IS, results.tension_ff, _) = tn;
			(results.compression_s, results.compression_IS, results.compression_ff, _) = cp;
			(results.deflection_fs, results.deflection_IS, results.deflection_ff, _) = d;
			(results.flexure_limit_states, results.tension_limit_states, results.compression_limit_states) = (flexure, tension, compression);
			// Item4 is the raw ratio, which is null when the beam had no demand.
			return (results, new ixsavo.limitchecks.load_ratios { Flexure = m.Item4, Shear = v.Item4, Tension = tn.Item4, Compression = cp.Item4, Deflection = d.Item4 });
		}
	}
}
