using static ixsavo.view.util.Util;
using static jalrofen.view.Command;
using static ixsavo.view.util.Command;
using jalrofen.drawing;
using jalrofen.core.config;
using jalrofen.core.data;
using jalrofen.view;
using jalrofen.vectors;
using beamer.core.ui;
using System;
using jalrofen.core.collections;

using System.Linq;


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
using ixsavo.model.design;
using ixsavo.view.numpad;
using ixsavo.view.language;
using ixsavo.view.controllers;
using beamer.core.render;

namespace ixsavo.view.design.loadlist {
	#region Load Cell Editor
	/// <summary>
	/// Base for one cell of the load list. Subclasses supply hasFocus and applyModel; the remaining
	/// setters only store what the owner hands in.
	/// </summary>
	internal abstract class BaseCellView : APortableView {
		BeamDesignViewController _controller;

		/// <summary>
		/// OK the goal here is basically to avoid any sort of live binding except where strictly required for UX performance.
		/// </summary>
		internal IThingOnABeam _model;
		IPortableView _scrollTargetView;

		RoundButtonUIViewEx ellipsisButton;
		Action _onEditStarted;


		public BeamDesignViewController controller { set => _controller = value; }
		public BeamDesignViewController designViewController { get => _controller; set => _controller = value; }
		public IPortableView scrollTargetView{ set => _scrollTargetView = value; }

		public Action onEditStarted { set => _onEditStarted = value; }
		public abstract bool hasFocus { get; }
		protected double _inset;
        protected static double ctrlHeight = 50;		// it's corresponding ValueWithUnitsInputViews
		bool _isReadOnly;
		bool _isMultiColumn;
		bool _disableTopSeparator;

		protected theme theme => _theme;
		theme _theme => base.theme;
		protected readonly stylesheets _styles = new stylesheets();
		/// <summary>Set for a cell whose load starts at the beam's start (loadchainMod), or lies along it (loadchainModEx).</summary>
		protected bool loadchainMod, loadchainModEx;
		bool _initialized;
		public bool initialized { set => _initialized = value; }
		public bool readOnly { set => isReadOnly = value; }
		/// <summary>The cell's height: down to its lowest control once laid out, else one control's.</summary>
		public double preferredHeight => children.Length > 0 && children.Max(c => c.frame.bottom) is var bottom && bottom > 0 ? bottom + _inset : ctrlHeight;

		/// <summary>A colour as a cell's background shows it: over the colour behind it (half and half) when one is given.</summary>
		protected static color Backswatch(color c, color? behind = null) => behind is color b ? c.blend(b, 0.5) : c;

		/// <summary>What an input shows: the model's value with its units (none when the model has none).</summary>
		protected static NumpadState stateOf(value_with_units? value) => value is value_with_units v ? new NumpadState { _value = v.value, units = v.units } : NumpadState.empty;

		/// <summary>A value of the cell's load or support changed: the design's sets take it at its new place, the edit is accepted, and the canvas and cards show it.</summary>
		protected void onValueChanged() {
			if (_controller?.model.design is BeamAnalysisFile design) {
				// Each set is rebuilt from its own items, so every member is hashed again. A load
				// or support whose hash follows its edited values can then be found in its set
				// again. A null set stays null.
				if (design.pointLoads != null) design.pointLoads = new System.Collections.Generic.HashSet<LoadModel>(design.pointLoads);
				if (design.distributedLoads != null) design.distributedLoads = new System.Collections.Generic.HashSet<LoadModelEx>(design.distributedLoads);
				if (design.supports != null) design.supports = new System.Collections.Generic.HashSet<ConstraintModel>(design.supports);
			}
			// Both calls are skipped when no controller is set. The panel change is handled before
			// parameters are propagated.
			_controller?.handleLoadPanelValueChanged();
			_controller?.propgagateParametersChanged();
		}
		public bool isReadOnly { set => _isReadOnly = value; }
		public bool isMultiColumn { set => _isMultiColumn = value; }
		public bool disableTopSeparator { set => _disableTopSeparator = value; }

		double iconSize => 96 / 3;

		public override void create() {
		}
		public override void style() { }
		public override void wireEvents() { }
		public override void unwireEvents() {

		}
		public override void LayoutSubviews() {
			// The inset scales with the display, e.g. a scale factor of 2 gives 10 * (256/96) / 2,
			// about 13.3; a factor of 1 gives about 26.7.
			_inset = 10*((256.0/96.0)/ViewContentScaleFactor);
		}

		public abstract void applyModel(IThingOnABeam model);

		/// <summary>
		/// a semi-standard cell height, except when it's drawing a compound load cell, which generally displays two separate `ValueWithUnitsInputView`s, stacked horizontally in a row.
		/// </summary>
		protected void layoutRow(ValueWithUnitsInputView[] row, double[] columnWeights, double ycurr) {
			// Each control gets its weight's share of the cell width, e.g. weights {1, 2} on a
			// 300-wide cell give widths 100 and 200 at x 0 and 100. columnWeights needs an entry
			// per control, and weights summing to zero divide by zero.
			var totalWeight = columnWeights.Sum();

			var cumulativeWidth = 0.0;
			for (int i = 0; i<row.Length;++i ) {
				// The position is set first, keeping the old size; the next line then replaces the
				// size, with the height always ctrlHeight.
				row[i].frame = new rectangle(new Vector(cumulativeWidth, ycurr), row[i].frame.size);
				row[i].frame = new rectangle(row[i].frame.origin, new Vector(_frame.width * columnWeights[i]/totalWeight, ctrlHeight));
				cumulativeWidth += row[i].frame.width;
			}
		}

		protected void paint(IGraphics g, double? mag1, double? mag2, string labelOverride = null) {
			if (hasFocus) {
				if (_disableTopSeparator) {
					g.draw(_frame, _theme.normal.emphasis, true, true, true);
				} else {
					g.draw(_frame, _theme.normal.emphasis);
				}

			} else {
				g.draw(_frame, _theme.normal, true, true, true);
			}

			base.paint(g);
		}
		protected override void touchesEnded(touch_args args) {
		}

		void displayEllipsisMenu(INativeView sourceView) {
		}

		void onHandleContextAction(String commandId) {
		}
	}
	#endregion
}
