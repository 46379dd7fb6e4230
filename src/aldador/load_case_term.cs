using System.Runtime.CompilerServices;

namespace aldador
{
	/// <summary>
	/// A struct, so a default load_case_term has no load and null gamma, psi and f.
	/// </summary>
	struct load_case_term
	{
		/// <summary>
		/// An ID of one of the <see cref="ixsavo.model.design.loads.LoadModel" /> instances
		/// on a beam, and its <see cref="limitstate.ActionCategory" />.
		/// </summary>
		public (string load_id, aldador.ActionCategory category) load {get;init;}
		
		/// <summary>
		/// The load factor for the given <see cref="load" />.
		/// </summary>
		public double? gamma {get;init;}
		
		/// <summary>
		/// Used for variable loads.  The load combination factor for the given <see cref="load" />.
		/// </summary>
		public double? psi {get;init;}
		
		/// <summary>
		/// Used for accidental loads only.  Calculates the sum of the gamma-modified permanent
		/// actions, plus accidental action and f-factor, as a load combination.
		/// </summary>
		public double? f {get;init;}
		
		/// <summary>
		/// Permanent or variable term: this() clears every field first, so f stays null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public load_case_term((string load_id, ActionCategory category) load, double gamma, double psi) : this()
		{
			this.load = load;
			this.gamma = gamma;
			this.psi = psi;
		}
		
		/// <summary>
		/// Accidental term: only f is set, and gamma and psi stay null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public load_case_term((string load_id, ActionCategory category) load, double f) : this()
		{
			this.load = load;
			this.f = f;
		}
		
		/// <summary>
		/// A term with no factors: gamma, psi and f all stay null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public load_case_term((string load_id, ActionCategory category) load) : this()
		{
			this.load = load;
		}
	}
}
