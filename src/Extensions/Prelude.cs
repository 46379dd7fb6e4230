namespace Extensions
{
	static class Prelude
	{
	}
}
