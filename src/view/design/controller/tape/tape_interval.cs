namespace ns_parametric
{
	class tape_interval
	{
		/// <summary>Distance from the beam's end where the tape stops; none: the whole beam.</summary>
		public double? from_end;
	}
}
