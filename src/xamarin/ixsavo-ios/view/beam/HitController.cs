/*
 * Defines the tvuibutton symbol for this file and declares HitController, an internal static class
 * with no members, in the beam view namespace; the using directives bring in model, drawing and
 * interaction namespaces.
 */
#define tvuibutton
using ixtaro.numerics;
using jalrofen.drawing;
using jalrofen.config;
using ixtaro.drawing;
using jalrofen.vectors;
using jalrofen.interaction;
using ixtaro.model;
using jalrofen.drawing.animation;
using ixsavo.model.design.loads;
using beamer.model.support;
using ixsavo.model.common;
using ixsavo.model.support;
using ixsavo.model.solver;
using ixsavo.model.design.cross_section;
using ixsavo.model.support.results;
using jalrofen.profiling;
using ixtaro.model.checked_string;
using beamer.common.ux;
using testable;
using beamer.model.design;
using ixsavo.model.aspects;
using YamlDotNet.Core;
using ixsavo.view.library;
using ixsavo.model.design.cross_section.null_cross_section;
using ixsavo.model.design.data_entry_controllers;
using ixsavo.model.page;

namespace ixsavo.view.beam {
	internal static class HitController {
	}
}
