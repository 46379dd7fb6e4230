/*
 * Contract for objects that take up props when receiveProps is called.
 */
using hydrogen;
using hydrogen.platform;
namespace jalrofen.apps.view {
interface PropsReceiver
{
	void receiveProps();
}
}
