namespace shanty
{
	/// <summary>Marshaling helpers; BeamInteractionController imports it statically and uses none of it yet.</summary>
	static class marshaling
	{
	}
}
