/*
 * Declares the static class FrameInput in the service API namespace. It defines no members, so it
 * holds no state and offers no calls.
 */
using frame.model.@file;
using jalrofen.config;
using ixtaro.frame.model;
using ixtaro.numerics;
using ixtaro.serialization.frame;
using aldador;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ixsavo.model.bridge;
using ixsavo.model.design.loads;
using ixsavo.update;
using System.Numerics;
using System.Xml.Serialization;

namespace frame.service.api
{
	internal static class FrameInput
	{

	}
}
