using System.Security.Cryptography;

using ixsavo.config;
using ixsavo.model.design;
using ixsavo.model.design.material;
using ixsavo.view.controller;
using ixsavo.view.crosssections;
using ixsavo.view.design;
using ixsavo.view.limitstate;

using beamer.model.render;

using jalrofen;
using jalrofen.document;
using jalrofen.drawing;
using jalrofen.exporting;
using jalrofen.ios.config;
using jalrofen.ios.dialogs;
using jalrofen.ios.view;
using jalrofen.numerics;
using jalrofen.reportmaker;
using jalrofen.view;
using jalrofen.view.controller;
using jalrofen.view.controller.forms;
using jalrofen.view.dialogs;

using frame.model;
using frame.model.file;

using aldador;

using ixsavo.model.calculation;
using ixsavo.model.common;
using ixsavo.model.config;
using ixsavo.model.design.factored;
using ixsavo.model.design.loads;
using ixsavo.model.plots;
using ixsavo.model.solver;

using asynchronous;

using UIKit;
using jalrofen.ios;

namespace ixsavo.view.settings
{
	struct document_settings_context
	{
		public (string collectionID, string documentID) documentHandle { private get; set; }
	}
}
