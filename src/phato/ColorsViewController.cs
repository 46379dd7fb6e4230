using UIKit;
using Foundation;
using jalrofen.app;
using jalrofen.services;
using jalrofen.utils;
using jalrofen.view;
using jalrofen.view.motif;
using jalrofen.view.lib;
using jalrofen.view.motif.result;
using jalrofen.drawing;
using jalrofen.adto;
using jalrofen.view.support;
using jalrofen.core.config;
using jalrofen.core.app.text;
using jalrofen.config;

namespace jalrofen.core.app.inspector {
}
