using UIKit;
using Foundation;
using jalrofen.app;
using jalrofen.core.app;
using jalrofen.core.ixsavo;
using jalrofen.core.app.inspector;
using jalrofen.ixsavo.app.fleet;
using jalrofen.ixsavo.view.report;
using jalrofen.utils;
using ixsavo;
using jalrofen.ixsavo;
using jalrofen.view;
using jalrofen.view.motif;
using jalrofen.view.support;
using jalrofen.view.motif.result;
using jalrofen.view.lib;
using jalrofen.drawing;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.services;
using jalrofen.apps;
using jalrofen.core;
using jalrofen.core.data;
using jalrofen.core.data.motif;
using jalrofen.core.data.lib;

namespace jalrofen.core.app.inspector.conduit {
}
