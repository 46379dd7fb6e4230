/*
 * Declares the static class BeamEquilibriumChecks, which has no members, fields or state.
 */
using frame.model.api;
using jalrofen.config;
using jalrofen.data;
using jalrofen.file.data;
using ixtaro.frame.model;
using ixtaro.numerics;
using ixtaro.serialization.frame;
using System.Xml.Serialization;

namespace frame.service.api
{
	internal static class BeamEquilibriumChecks
	{
	}
}
