using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.plots;
using ixsavo.view.controller;
using ixsavo.view.design;
using ixsavo.view.design.controller;
using ixsavo.view.my_model;
using ixsavo.view.plot;
using ixsavo.view.results.plots;
using ixsavo.view.results.tables;
using ixsavo.view.settings;
using ixsavo.view.theming;

using beamer.model.plot;
using beamer.model.render;

using jalrofen;
using jalrofen.drawing;
using jalrofen.exporting;
using jalrofen.ios.dialogs;
using jalrofen.ios.view;
using jalrofen.view;
using jalrofen.view.dialogs;

using aldador;

using ixsavo.model.common;
using ixsavo.model.design.factored;
using ixsavo.model.design.loads;
using ixsavo.model.solver;

using asynchronous;

using UIKit;

namespace ixsavo.view.min.plot
{
	struct diagrams_update
	{
		public ixtaro.numerics.value_with_units beamLength { private get; set; }

		public jalrofen.app.number_display_formatting notation { private get; set; }

		public jalrofen.config.LightweightUserUnitsFacade userUnits { private get; set; }

		public full_results results { private get; set; }

		public horizontal_pointer_results? ruler { private get; set; }

		public bool flipMoment { private get; set; }
	}
}
