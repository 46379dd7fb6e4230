/*
 * Declares the empty static class FrameBeamReactions, with FrameDesignSolver's static members in
 * scope unqualified.
 */
using jalrofen.config;
using ixtaro.frame.model;
using ixtaro.numerics;
using ixtaro.optimization;
using ixsavo.model.bridge;
using System.Runtime.CompilerServices;
using static frame.service.api.FrameDesignSolver;

namespace frame.service.api
{
	internal static class FrameBeamReactions
	{

	}
}
