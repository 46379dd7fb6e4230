using ixsavo.model.connections;
using ixsavo.model.design.loads;
using ixsavo.model.design.supports;
using ixtaro.numerics;
using ixtaro.typeutils;
using ixsavo.model.material;
using static ixtaro.typeutils.typeutils;
using System.Linq;

namespace ixsavo.model.solver {
	/// <summary>
	/// The reactions found at one constraint. As a struct it is copied on assignment, so setting a
	/// member on a copy leaves the original unchanged.
	/// </summary>
	internal struct constraint_result_models {
		private int subProblemIndex__field;
		private LoadModel forceResult__field;
		private LoadModel forceXResult__field;
		private LoadModel momentResult__field;
		private value_with_units displacementY__field;

		public int subProblemIndex {set => subProblemIndex__field = value;}
		public LoadModel forceResult {get => forceResult__field; set => forceResult__field = value;}
		public LoadModel forceXResult {get => forceXResult__field; set => forceXResult__field = value;}
		public LoadModel momentResult {get => momentResult__field; set => momentResult__field = value;}
		public value_with_units displacementY {set => displacementY__field = value;}
		/// <summary>The reactions as loads on the beam: the force across it, the force along it and the moment, those that are not zero.</summary>
		public LoadModel[] loads => new[] { forceResult, forceXResult, momentResult }.Where(l => l != null && l.magnitude.value != 0).ToArray();
	}
}
