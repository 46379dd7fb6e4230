using ixsavo.view.design.controller.edit;

namespace ixsavo.view.design.controller
{
	/// <summary>What the design screen's content asks of the controller.</summary>
	partial class BeamDesignViewController
	{
		/// <summary>Whether the design is shown read only (a performed project, a revision), its cards not to be edited.</summary>
		public bool projectPerformed => _readOnlyMode;

		/// <summary>Offers the design methods; the one picked becomes the design's.</summary>
		public void showDesignMethods() =>
			jalrofen.view.NativeIosUIFramework.Current.showOptions("Design method", null,
				new[] { ("ASD", "Allowable Stress Design (ASD)"), ("LSD", "Load and Resistance Factor Design (LRFD)") }, true, null,
				(string type) => Limits.setDesignMethod(this, type));
	}
}
