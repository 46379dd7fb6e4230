/*
 * todayTag formats the current UTC date as yyyy-MM-dd text.
 */
using System;

namespace obdatro.utils{

class DateUtils
{
    public static void assertZeroTimeComponents(DateTime dateTime){}

    public static String todayTag=>DateTime.UtcNow.ToString("yyyy-MM-dd");
}

}
