/*
 * Declares an empty static class, Glulam, in the ixsavo.wood namespace.
 */
using ixsavo.core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ixtaro.numerics;
using Newtonsoft.Json.Serialization;

namespace ixsavo.wood
{
	static class Glulam
	{
	}
}
