namespace Extensions
{
	static class Extensions
	{
	}
}
