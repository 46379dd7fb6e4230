/*
 * Configures the application by calling ten subsystem configure methods in a fixed order, from the
 * text setup to the compute setup. Calling it again repeats every one of those calls.
 */
using beamer.common.render;
using jalrofen.drawing;
using ixtaro.strings;
using ixtaro.units;
using ixsavo.model.db;
using ixsavo.view.design;
using ixsavo.view.design.diagrams;
using ixsavo.view.design.loads;
using ixsavo.view.min.config;
using ixsavo.view.min.widget;
using shg;
using ixsavo.view.min.strings;
using ixtaro.strings.Configurator;
using ixtaro.strings.Configurator.composite;
using ixsavo.view.design.info;
using ixsavo.service.solver;
using ixtaro.numerics;
using ixsavo.view.diagrams;
using ixsavo.conf;
using jalrofen.app;
using ixsavo.window;
using ixsavo.view.controller;

namespace ixsavo.view.min.app;

internal static class DeflectionApp
{
public static void configure()
{
	text.configure();
	page_blank.configure();
	infobar.configure();
	pageseldb.configure();
	windows.configure();
	diagrams.configure();
	modelers.configure();
	tooled.configure();
	loaded.configure();
	compute.configure();
}
}
