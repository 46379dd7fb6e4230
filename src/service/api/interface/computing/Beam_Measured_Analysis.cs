/*
 * Mutable struct of restraint flags for ends A and B: whether rotation, translation and
 * out-of-plane translation are fixed. A default value leaves all six false.
 */
using jalrofen.config;
using ixtaro.frame.model;
using ixtaro.numerics;
using ixtaro.optimization;
using ixsavo.model.bridge;

namespace frame.service.api
{
	public struct bracing_analysis
	{
		public bool rotationFixedA { get; set; }
		public bool translationFixedA { get; set; }
		public bool translationFixedOutOfPlaneA { get; set; }
		public bool rotationFixedB { get; set; }
		public bool translationFixedB { get; set; }
		public bool translationFixedOutOfPlaneB { get; set; }
	}
}
