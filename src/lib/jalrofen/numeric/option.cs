namespace jalrofen.numeric.nested
{
	struct option<T>
	{
	}
}
