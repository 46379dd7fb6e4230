/*
 * A static class that declares no members.
 */
namespace jalrofen.config
{
	static class ConfigService
	{
	}
}
