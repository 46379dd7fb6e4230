/*
 * Log severities; write prints the level's name at the start of each line.
 */
namespace jalrofen.util.logging
{
	enum LoggingLevel
	{
		DEBUG,
		INFO,
	}
}
