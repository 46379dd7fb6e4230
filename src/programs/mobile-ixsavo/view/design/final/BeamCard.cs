using System;
using CoreGraphics;
using UIKit;
using ixtaro.numerics;
using ixtaro.numerics.units;
using jalrofen.ios.view;

using jalrofen.view;
using ixsavo.view.design.numpad;

using ixsavo.view.components;
using jalrofen.core;
using jalrofen.view.events;
using ixsavo.view.design.controller;
using ixsavo.view.design;
using ixsavo.model.scripting.structures;
using ixsavo.model.design;

namespace ixsavo.view.design.cards
{
    class BeamCard : Card
    {
        public bool isReadOnly { set { } }
        public bool isFrameBeam { set { } }
        public bool hideLengthAndAngle { set { } }
        bool readOnly = false, frameBeam = false, lengthAndAngleHidden = false;

        PortableLabelView beamLengthLabel, beamAngleLabel;
        ValueWithUnitsInputView beamLengthInput, beamAngleInput;

        MenuButton enableWeightButton;
        ValueWithUnitsInputView totalWeight, linearWeight;

        theme theme { get { return ServiceLocator.application.theme; } }
        stylesheet editableStyle { get { return theme.getStylesheet("edit-properties"); } }
        stylesheet readOnlyStyle { get { return theme.getStylesheet("readonly-properties"); } }

        bool applyBeamWeight { get { return model.include_weight; } }

        IPortableView[] leftColumn { get { return new IPortableView[] { totalWeight, }; } }
        IPortableView[] rightColumn { get { return new IPortableView[] { linearWeight, }; } }

        public override void create()
        {
            var context = new StyleContext { _theme = theme, owner = this };
            styleLabel(beamLengthLabel, ref context);
            styleLabel(beamAngleLabel, ref context);
            styleInput(beamLengthInput, null, ref context);
            styleInput(beamAngleInput, null, ref context);
            addContent(beamLengthLabel);
            addContent(beamAngleLabel);
            addContent(beamLengthInput);
            addContent(beamAngleInput);
            addContent(enableWeightButton);
        }

        public override void style()
        {
            base.style();
            var context = new StyleContext { _theme = theme, owner = this };
            styleLabel(beamLengthLabel, ref context);
            styleLabel(beamAngleLabel, ref context);
            styleInput(beamLengthInput, null, ref context);
            styleInput(beamAngleInput, null, ref context);
            styleInput(linearWeight, null, ref context);
            styleInput(totalWeight, null, ref context);
        }

        public override void wireEvents()
        {
            var broker = ServiceLocator.eventBroker;
            EventBroker.clearChildListeners(this);
            Action appear = delegate { style(); LayoutSubviews(); };
            broker.addListener<ThemeUpdatedEvent>(this, delegate { appear(); });
            broker.addListener<ModelUpdatedEvent>(this, delegate { receiveProps(); });
            //
            wire(onInputEdited, beamLengthInput, String_model.scr_length_unit, ket(), data(), (fvec_real value) => values().withLineLengthValue(value).userEntered());
            wire(onInputEdited, beamAngleInput, String_model.scr_angle_unit, ket(), data(), (fvec_real value) => values().withTiltValue(value).userEntered());
            wire(onInputEdited, totalWeight, String_model.scr_force_unit, ket(), data(), (fvec_real value) => values().withWeightValue(value).userEntered());
            wire(onLinearWeightEdited, linearWeight, String_model.scr_distributed_force_unit, ket(), data(), (fvec_real value) => values().withLinearWeightValue(value).userEntered());
            enableWeightButton.onClick = delegate {
                var default_size = values().has_weight();
                if (applyBeamWeight == default_size || default_size) switchOnBeamWeight(!applyBeamWeight);
                else if (applyBeamWeight) switchOnBeamWeight(false);
                else switchOnBeamWeight(true); 
            };
        }

        public override void unwireEvents()
        {
            base.unwireEvents();
        }

        public override void LayoutSubviews()
        {
            float x = 0, y = titleLabel.Frame.Bottom + 10, w = Frame.Width;
            enableWeightButton.Frame = new CGRect(0, 0, Frame.Width, 160);
            positionColumns(x, y, w);
        }

        void positionColumns(float x, float y, float w)
        {
            float padding = 16;
            layoutViewsToFit(leftColumn.inColumn(2), new UIEdgeInsets(padding + 60, padding, 0, 2 * w / 3));
            layoutViewsToFit(rightColumn.inColumn(2), new UIEdgeInsets(padding + 60, w / 3, 0, padding));
        }

        public void receiveProps()
        {
            update(model);
            var beam = values();
            //
            enableWeightButton.setMenu(applyBeamWeight? jalrofen.apps.calculator.calculators_en.tap_to_exclude : jalrofen.apps.calculator.calculators_en.tap_to_include, applyBeamWeight);
            beamLengthInput.Value = beam.line_length;
            beamAngleInput.Value = beam.tilt;
            linearWeight.Value = beam.linear_weight;
            totalWeight.Value = beam.weight;
            //
            if (beam.has_line_length()) { beamLengthLabel?.unhide(); beamLengthInput.unhide(); } else { beamLengthLabel?.hide(); beamLengthInput.hide(); };
            if (beam.has_tilt()) { beamAngleLabel?.unhide(); beamAngleInput.unhide(); } else { beamAngleLabel?.hide(); beamAngleInput.hide(); };
            switchOnBeamWeight(beam.has_weight());
        }

        void styleLabel(PortableLabelView label, ref StyleContext a) { label.Style(scriptvar.cdd[label], a._theme); }

        void styleInput(ValueWithUnitsInputView input, stylesheet? _baseStyle, ref StyleContext a)
        {
            stylesheet baseStyle = _baseStyle ?? readOnlyStyle;
            string x = a._theme.getString(".ipad.font-size");
            if (x?.Length > 0) input.Style = baseStyle.extend(a._theme.getStylesheet(x));
            else input.Style = baseStyle;
        }
        
        void onLinearWeightEdited(value_with_units? value) => onEdited(value);
        void onInputEdited(value_with_units? value) => onEdited(value);
        void addContent(IPortableView a) { base.content.Add(a); }

        struct StyleContext
        {
            public theme _theme;
            public BeamCard owner;
        }
    }
}
