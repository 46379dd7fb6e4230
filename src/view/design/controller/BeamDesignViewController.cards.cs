using ixsavo.view.design.controller.edit;

namespace ixsavo.view.design.controller
{
	/// <summary>What the design screen's content asks of the controller.</summary>
	partial class BeamDesignViewController
	{
		/// <summary>Whether the design is shown read only (a performed project, a revision), its cards not to be edited.</summary>
		public bool projectPerformed => _readOnlyMode;

		/// <summary>The screens the design screen leads to.</summary>
		public static readonly design_transitions transitions = new design_transitions();

		public class design_transitions
		{
			/// <summary>The upgrade: the full edition's page in the App Store.</summary>
			public void presentUpgradeModal() =>
				jalrofen.view.NativeIosUIFramework.Current.openAppInStore(new jalrofen.view.AppToAppLink { iosAppStoreId = jalrofen.app.IxtaroProducts.BeamerFullIos.appstoreId });
		}

		/// <summary>Offers the design methods; the one picked becomes the design's.</summary>
		public void showDesignMethods() =>
			jalrofen.view.NativeIosUIFramework.Current.showOptions("Design method", null,
				new[] { ("ASD", "Allowable Stress Design (ASD)"), ("LSD", "Load and Resistance Factor Design (LRFD)") }, true, null,
				(string type) => Limits.setDesignMethod(this, type));
	}
}
