/*
 * Declares two empty static classes, NodeEquilibriumChecks and NodeResults, neither holding
 * members nor shared state.
 */
using ixtaro.frame.model;
using ixtaro.numerics;
using aldador;
using jalrofen.config;
using jalrofen.frame.aid;
using ixtaro.file;
using ixtaro.frame.aid;

namespace frame.service.api
{
	internal static class NodeEquilibriumChecks
	{
	}

	internal static class NodeResults
	{
	}
}
