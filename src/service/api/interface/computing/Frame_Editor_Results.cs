using frame.model.api;
using jalrofen.config;
using ixtaro.frame.model;
using ixtaro.numerics;
using ixtaro.optimization;
using aldador;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ixsavo.model.design.loads;
using static frame.service.api.FrameResults;

namespace frame.service.api
{
	internal static class FrameEditorResults
	{
		const int displacementPointCount = 50;
	}

	internal record frame_internal_multi_case_output
	{
		/// <summary>
		/// This is a tuple instead of the combiationResult record
		/// since this function only returns what it successfully computes
		/// and those stored objects can be used on their own to comptue
		/// the rest.
		/// </summary>
		public (frame_input? frame_input, frame_solution? frame_sol) _base { get; init; }
		/// <summary>
		/// Defaults to an empty array, so an instance built without combinations can be iterated
		/// without a null check.
		/// </summary>
		public (load_combination comb, frame_input? frame_input, frame_solution? frame_sol)[] combinations { get; init; } = [];
		/// <summary>
		/// Has no initializer, so this is null unless it is set at construction.
		/// </summary>
		public frame_solver_output_flags flags { get; init; }
	}
}
