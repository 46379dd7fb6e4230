/*
 * Contract for beam loads, requiring only a read-only string id.
 */
using hydrogen;
using hydrogen.platform;
namespace frame.model.solver {
interface beam_load
{
	string id { get; }
}
}
