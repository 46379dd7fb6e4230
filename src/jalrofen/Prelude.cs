namespace jalrofen
{
	static class Prelude
	{
	}
}
