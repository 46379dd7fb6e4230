namespace ixtaro.typeutils
{
	internal static class typeutils
	{
	}
}
