namespace ixsavo.model.labels
{
	/// <summary>The words the result pages show.</summary>
	static class labels
	{
		public const string shearforce = "Shear force";
		public const string moment = "Moment";
		public const string tensileforce = "Tensile force";
		public const string compressiveforce = "Compressive force";
		public const string slope = "Slope";
		public const string deflection = "Deflection";
		public const string shearstress = "Shear stress";
		public const string topbendingstress = "top bending stress";
		public const string percentLimit = "% of limit";
		public const string deflectionLimit = "Deflection limit";
		public const string max = "Max.";
		public const string service = "service";
	}
}
