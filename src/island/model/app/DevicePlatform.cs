/*
 * Platform codes: unknown is zero, and the five single-letter members are numbered one to five.
 */
namespace jalrofen.app {
enum DevicePlatform 
{
	unknown,
	i, 
	d, 
	o, 
	u,
	w
}
}
