/*
 * Device form factors; unknown is zero, so default values read as unknown.
 */
namespace jalrofen.app {
enum DeviceType
{
	unknown, phone, tablet, desktop,
	largePhone, smallPhone, iPad
}
}
