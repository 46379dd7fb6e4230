namespace jalrofen.services
{
	static class services
	{
	}
}
