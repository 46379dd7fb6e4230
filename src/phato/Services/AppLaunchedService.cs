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
		
		public void handleCrossAppLink(global::ixsavo.view.design.controller.BeamDesignViewController designViewController, Uri uri) { }
		
		void tryApplyMomentOfInertia(global::ixsavo.view.design.controller.BeamDesignViewController designViewController, string momentOfInertiaInInternalUnits) { }
	}
}
