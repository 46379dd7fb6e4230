/*
 * Declares the static class FrameDesignSolver, which other files here import with using static. It
 * defines no members.
 */
using frame.model.@file;
using jalrofen.config;
using ixtaro.frame.model;
using ixtaro.frame.model.xml;
using ixtaro.numerics;
using ixtaro.optimization;
using ixsavo.model.bridge;
using System.Xml.Serialization;
using YamlDotNet.Serialization;

namespace frame.service.api
{
	internal static class FrameDesignSolver
	{

	}
}
