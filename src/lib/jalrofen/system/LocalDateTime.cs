using System;

namespace jalrofen.system
{
	// The device's local date and time, as the store stamps its files with it.
	readonly record struct LocalDateTime(DateTime value)
	{
		public static LocalDateTime Now => new LocalDateTime(DateTime.Now);
	}
}
