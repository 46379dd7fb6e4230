/*
 * Pairs each kind of load or span cell action with the label, button icon and command names its
 * menu offers. A category record carries these four values, set once through init-only properties
 * into readonly fields, and ActionCategories holds a fixed table of two entries: a deletable cell
 * gets a minus button and the delete command alone, while a non-deletable cell gets a dots button
 * with the reset and change-type commands.
 */
using static ixsavo.view.util.Util;
using static jalrofen.view.Command;
using static ixsavo.view.util.Command;
using jalrofen.drawing;
using jalrofen.core.config;
using jalrofen.core.data;
using jalrofen.view;
using beamer.core.ui;
using jalrofen.core.collections;



using jalrofen.simple_yaml;
using ixtaro.numerics;

using jalrofen.app;
using jalrofen.core.primitives;
using ixsavo.view.design.numpad;
using ixsavo.view.design.controller;
using ixsavo.view.util;
using aldador;
using ixsavo.view;
using ixsavo.view.beam;
using ixsavo.model.design.loads;
using ixsavo.view.language;
using ixsavo.view.controllers;
using beamer.core.render;

namespace ixsavo.view.design.loadlist {
	#region categorizing options for load/span cells ("deletable" "non-deletable")
	internal record category {
		readonly aldador.ActionCategory _key;
		readonly string _optionLabel;
		readonly string _buttonIcon;
		readonly string[] _methods;

		public aldador.ActionCategory key { init => _key = value; }
		public string optionLabel { init => _optionLabel = value; }
		public string buttonIcon { init => _buttonIcon = value; }
		public string[] methods { init => _methods = value; }
	}
	internal static class ActionCategories {
		/// <summary>
		/// Pads each side of the word "or" by two spaces, so the non-deletable label reads as the
		/// reset command, a gap, "or", a gap, then the change-type command.
		/// </summary>
		const string separator = "  ";
		public static category[] categories = new category[]{
		new category(){ key = aldador.ActionCategory.Deletable, buttonIcon = IconNames.SYMBOL_MINUS
			,methods = new []{loadDelete},
			optionLabel = Commands.loadDelete
		},
			new category(){ key = aldador.ActionCategory.Nondeletable, buttonIcon = IconNames.SYMBOL_DOTS_HORIZONTAL, methods = new []{loadReset, loadChangeType}, optionLabel = Commands.loadReset + $"{separator} or {separator}" + Commands.loadChangeType
			},
		};
	}
	#endregion
}
