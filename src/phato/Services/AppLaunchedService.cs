/*
 * Applies a moment of inertia sent in another app's link to the beam design that is open. The
 * link's query is parsed, the number is checked, and the change goes through the design
 * controller's edit confirmation.
 */
using System;
using System.ComponentModel.Design;
using Foundation;
using jalrofen.core.config;
using jalrofen.view;
using jalrofen.view.motif;
using ixsavo.model.inventory.lib;
using ixsavo.model.inventory.motif;
using jalrofen.ixsavo.model.inventory.lib;
using jalrofen.ixsavo.model.inventory.beam;
using jalrofen.ixsavo.model.inventory.motif;
using jalrofen.ixsavo.model.inventory.vctrl.beam;
using jalrofen.ixsavo.view.design.controller;
using jalrofen.ixsavo.model.inventory.vctrl;
using jalrofen.ixsavo.view.design.beam;
using mekete_numero;
using jalrofen.ixsavo.result.api;
using jalrofen.ixsavo.view.report;

namespace jalrofen.services {
	
	class AppLaunchedService {
		public static readonly AppLaunchedService Instance = new AppLaunchedService();
		
		/// <summary>A link from another app: the moment of inertia it sends (in m^4) becomes the open beam's.</summary>
		public void handleCrossAppLink(global::ixsavo.view.design.controller.BeamDesignViewController designViewController, Uri uri)
		{
			// This is null when the key is absent, which leaves the design untouched. A repeated
			// key yields its values joined by commas, which then fails to parse.
			var momentOfInertia = System.Web.HttpUtility.ParseQueryString(uri.Query)[global::ixsavo.view.app.DeflectionEvents.moment_of_inertia];
			if (momentOfInertia != null) tryApplyMomentOfInertia(designViewController, momentOfInertia);
		}
		
		void tryApplyMomentOfInertia(global::ixsavo.view.design.controller.BeamDesignViewController designViewController, string momentOfInertiaInInternalUnits)
		{
			// Parsing uses the invariant culture with Float style, so "1.5e-5" parses, while "1,5"
			// fails and returns early. A design that is not a beam setup also returns early.
			if (!double.TryParse(momentOfInertiaInInternalUnits, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var value)
				|| designViewController.model.design is not global::ixsavo.model.design.IBeamSetupModel design) return;
			// The with-expression copies the cross section, or a new geometry model when there is
			// none, and replaces only the moment of inertia, read as meters.
			designViewController.confirmCommitEditCommands("Edit Inertia", () => design.crossSection = (design.crossSection ?? new global::ixsavo.model.design.geometry_model()) with {
				momentOfInertia = global::ixtaro.numerics.value_with_units.fromDouble(value, global::ixtaro.numerics.InertiaUnits.Meter.key)
			});
		}
	}
}
