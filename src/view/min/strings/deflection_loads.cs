namespace ixtaro.strings
{
	/// <summary>The keys under which a load's diagrams and magnitudes are named.</summary>
	internal enum deflection_loads
	{
		nominal,
		minimum,
		maximum,
	}
}
