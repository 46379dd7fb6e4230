namespace ixsavo.view.min.units
{
	/// <summary>The kind of quantity a plot's values are, which picks the user's unit for them.</summary>
	internal record UserUnitsBinding(string semantic)
	{
		/// <summary>Stresses and strengths.</summary>
		public static UserUnitsBinding ForStrength() => new UserUnitsBinding(ixtaro.numerics.UnitSemantic.pressure);
	}
}
