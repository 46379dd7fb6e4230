/*
 * A generic class over T that declares no members.
 */
namespace jalrofen.app
{
	class table<T>
	{
	}
}
