using System;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.view;
using ixsavo.model.design;
using ixsavo.view.controllers.editorMode.nodeModes;

namespace ixsavo.view.beam.controller
{
	/// <summary>What a frame member's beam editor embedded on the frame canvas (BeamControllerRouter) hooks to the member's
	/// controller: its numpad, name label, section view, satellite buttons, taps and hinge sliding. This version edits a
	/// member's beam on the beam design screen; here they keep what the router gives them.</summary>
	partial class BeamInteractionController
	{
		public readonly embedded_numpad numpadView = new embedded_numpad();
		public readonly embedded_label labelController = new embedded_label();
		public readonly embedded_satellites _satellites = new embedded_satellites();
		public readonly embedded_label_presenter _labelViewPresenter = new embedded_label_presenter();
		public Action<object, BeamAnalysisModel> satelliteControllers;
		public object crossSectionViewController;
		public CrossSectionPropertyView _crossSectionView;
		public CrossSectionPropertyView _crossSectionPropertyView => _crossSectionView;
		public CrossSectionPropertyView crossSectionPropertyView => _crossSectionView;
		/// <summary>A tap at the point; false when the tap was taken (the name label began editing).</summary>
		public Func<Vector, bool> onTap;
		public Action<Action<HingeSlideMode>> startHingeSlideMode;
		public Action _onHingeEditRequested;
		public embedded_editor_mode _editorMode;
		/// <summary>The member's angle on the frame (radians).</summary>
		public double beamWorldAngle => beamView.beamAngleInDefaultUnits;

		public void reset() => clearSelectionAndUnhook();
	}

	/// <summary>An embedded editor's numpad: what it calls with a typed number or length, and whether it is shown.</summary>
	class embedded_numpad
	{
		Action<double> onDecimal, onCentimeters, onInches;
		Action<double, double> onFeetInches;
		public Action makeInput, resign;
		public bool firstResponder { get; private set; }
		public IPortableView ontoView { get; private set; }

		public void onChange(Action<double> _decimal, Action<double> _cm, Action<double> _in, Action<double, double> _ftIn) =>
			(onDecimal, onCentimeters, onInches, onFeetInches) = (_decimal, _cm, _in, _ftIn);

		public void showKeyboard(bool firstResponder, IPortableView ontoView) => (this.firstResponder, this.ontoView) = (firstResponder, ontoView);

		public void hideKeyboard() => firstResponder = false;
	}

	/// <summary>A text (a name or a title) shown on an embedded editor, and whether it is being edited.</summary>
	class embedded_text
	{
		public string _text;
		public bool _active { get; private set; }
		public readonly APortableView _dom = new APortableView();
		public void _setActive(bool active) => _active = active;
	}

	/// <summary>An embedded editor's name label: its views and who hears its edits and focus.</summary>
	class embedded_label
	{
		public readonly embedded_text labelView = new embedded_text(), chassisLabelView = new embedded_text();
		public Action<string, string> onValueChanged;
		public Action onFocusLost, onFocusGained;
		public void notifyOfValueChange(string text) => onValueChanged?.Invoke(text, null);
	}

	class embedded_label_presenter
	{
		/// <summary>Starts editing the label shown in the rectangle.</summary>
		public void beginEditing(rectangle rect, embedded_label label)
		{
			label.labelView._setActive(true);
			label.onFocusGained?.Invoke();
		}
	}

	class embedded_button
	{
		public Action onSelect;
		public bool _active { get; private set; }
		public void _setActive(bool active) => _active = active;
	}

	/// <summary>The buttons around an embedded editor: the hinge editor and the section.</summary>
	class embedded_satellites
	{
		public readonly embedded_button hingeEditorButton = new embedded_button(), _crossSectionButton = new embedded_button();
	}

	/// <summary>The editor mode an embedded editor listens to: when a mode completes, what to do with it.</summary>
	class embedded_editor_mode
	{
		public void startListeningWhen(Action<Action<HingeSlideMode>> _when, Action<HingeSlideMode> _do) => _when(_do);
	}

	/// <summary>An embedded editor's section properties view, with its title.</summary>
	class CrossSectionPropertyView : APortableView
	{
		public readonly object controller;
		public BeamInteractionController ctrl;
		public Action onBeginEditing, onEndEditing;
		public readonly embedded_text titleView = new embedded_text();

		public CrossSectionPropertyView(object controller) => this.controller = controller;

		public Vector position { get => frame.topLeft; set => frame = new rectangle(value, size); }

		/// <summary>How much bigger the view is than it would like to be.</summary>
		public Vector _delta() => size - preferredSize(width, height, null);
	}
}
