/*
 * Shows a beam's length, angle and optional self-weight on a card, and writes edits back through
 * the Beam controller helpers. create builds the views and adds them to the content, and
 * wireEvents subscribes receiveProps to the design model's onRedraw and hooks up the inputs and
 * the weight button. receiveProps copies the current model into the inputs and derives the two
 * weight figures from material, cross-section and length. Weight toggling goes through
 * switchOnBeamWeight, which sets the design parameter and calls Beam.applyEnableWeightToggle only
 * when the requested state differs from the model's applyBeamWeight. unwireEvents detaches the
 * onRedraw handler that wireEvents attached.
 */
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
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using ixsavo.view.design.controller.edit;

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

        theme theme { get { return base.theme; } }
        stylesheet editableStyle { get { return theme.getStylesheet("edit-properties"); } }
        stylesheet readOnlyStyle { get { return theme.getStylesheet("readonly-properties"); } }

        /// <summary>
        /// Reads the model's weight flag; with no model the card treats weight as excluded.
        /// </summary>
        bool applyBeamWeight { get { return model?.applyBeamWeight ?? false; } }

        /// <summary>
        /// Each access builds a new one-element array, with total weight in the left column and
        /// weight per length in the right.
        /// </summary>
        IPortableView[] leftColumn { get { return new IPortableView[] { totalWeight, }; } }
        IPortableView[] rightColumn { get { return new IPortableView[] { linearWeight, }; } }

        public override void create()
        {
            titleLabel.text = "Beam";
            (beamLengthLabel, beamAngleLabel) = (new PortableLabelView("Length"), new PortableLabelView("Angle"));
            (beamLengthInput, beamAngleInput) = (new ValueWithUnitsInputView(), new ValueWithUnitsInputView());
            (enableWeightButton, totalWeight, linearWeight) = (new MenuButton(), new ValueWithUnitsInputView(), new ValueWithUnitsInputView());
            // Only the length and angle views are styled here; the two weight inputs first get a
            // stylesheet when style() runs.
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
            addContent(totalWeight);
            addContent(linearWeight);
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
            var broker = design.model;
            // Removing before adding keeps repeated wireEvents calls from subscribing receiveProps
            // twice, and removing a handler that is not attached does nothing.
            broker.onRedraw -= receiveProps;
            // Styles and lays out once right away, before any redraw arrives.
            Action appear = delegate { style(); LayoutSubviews(); };
            appear();
            broker.onRedraw += receiveProps;
            //
            beamLengthInput.onValueChanged = value => { onInputEdited(value); if (value is value_with_units v) Beam.handleBeamLengthWrite(v, design, this); };
            beamAngleInput.onValueChanged = value => { onInputEdited(value); Beam.handleBeamAngleWrite(value, design, this); };
            // Both weight figures are computed in receiveProps, so the user cannot type them.
            totalWeight.isReadOnly = true;
            linearWeight.isReadOnly = true;
            enableWeightButton.onClick = delegate {
                // Traced case by case, a click always requests the opposite of applyBeamWeight.
                // With hasWeight true the first branch flips it. With hasWeight false and weight
                // off, the two flags are equal, so it flips to on. With hasWeight false and weight
                // on, the second branch turns it off.
                var default_size = hasWeight;
                if (applyBeamWeight == default_size || default_size) switchOnBeamWeight(!applyBeamWeight);
                else if (applyBeamWeight) switchOnBeamWeight(false);
                else switchOnBeamWeight(true); 
            };
        }

        public override void unwireEvents()
        {
            base.unwireEvents();
            design.model.onRedraw -= receiveProps;
        }

        public override void LayoutSubviews()
        {
            // y starts 10 points below the title, and x, y and w are handed on to the weight
            // columns.
            float x = 0, y = (float)titleLabel.Frame.bottom + 10, w = (float)Frame.width;
            layoutViewsToFit(new IPortableView[] { beamLengthLabel, beamLengthInput, beamAngleLabel, beamAngleInput }.inColumn(2), new UIEdgeInsets(10, 16, 0, 16));
            // The weight button sits 100 points below y, inset 16 on each side and 44 tall, so on
            // a 400-wide card its frame is 16, y + 100, 368, 44.
            enableWeightButton.Frame = new rectangle(16, y + 100, Frame.width - 32, 44);
            positionColumns(x, y, w);
        }

        void positionColumns(float x, float y, float w)
        {
            float padding = 16;
            // With padding 16 the weight columns start 160 points down; the left runs from 16 to
            // the card's middle, and the right runs from the middle to 16 from the edge.
            layoutViewsToFit(leftColumn.inColumn(1), new UIEdgeInsets(padding + 144, padding, 0, w / 2));
            layoutViewsToFit(rightColumn.inColumn(1), new UIEdgeInsets(padding + 144, w / 2, 0, padding));
        }

        public void receiveProps()
        {
            // update refreshes the base card's state from the design before model is read below.
            update(design.model.design);
            var beam = model;
            //
            enableWeightButton.setMenu(applyBeamWeight? jalrofen.apps.calculator.calculators_en.tap_to_exclude : jalrofen.apps.calculator.calculators_en.tap_to_include, applyBeamWeight);
            beamLengthInput.Value = beam.beamLength;
            beamAngleInput.Value = beam.beamAngle;
            linearWeight.Value = linearWeightOf(beam);
            // Total weight is the SI weight per length times the SI length, handed to fromDouble
            // with the default force unit; 770 N/m over 5 m gives a product of 3850. It is null
            // when either factor is missing.
            totalWeight.Value = linearWeightOf(beam) is value_with_units q && beam.beamLength is value_with_units l ? value_with_units.fromDouble(si(q) * si(l), units(MeasurementType.force)) : null;
            //
            if (beam.beamLength != null) { beamLengthLabel?.unhide(); beamLengthInput.unhide(); } else { beamLengthLabel?.hide(); beamLengthInput.hide(); };
            if (beam.beamAngle != null) { beamAngleLabel?.unhide(); beamAngleInput.unhide(); } else { beamAngleLabel?.hide(); beamAngleInput.hide(); };
            // Here the argument equals applyBeamWeight, so switchOnBeamWeight only sets visibility
            // and writes nothing back.
            switchOnBeamWeight(applyBeamWeight);
        }

        void styleLabel(PortableLabelView label, ref StyleContext a) { label.foreground = a._theme.foreground; }

        void styleInput(ValueWithUnitsInputView input, stylesheet? _baseStyle, ref StyleContext a)
        {
            // A null base falls back to the read-only stylesheet, which is what every caller in
            // this card passes.
            stylesheet baseStyle = _baseStyle ?? readOnlyStyle;
            string x = a._theme.getString(".ipad.font-size");
            // When the theme names a font-size stylesheet, that stylesheet extends the base; an
            // empty or missing name leaves the base as it is.
            if (x?.Length > 0) input.Style = baseStyle.extend(a._theme.getStylesheet(x));
            else input.Style = baseStyle;
        }
        
        void onLinearWeightEdited(value_with_units? value) => onEdited(value);
        void onInputEdited(value_with_units? value) => onEdited(value);
        void addContent(IPortableView a) { base.content.Add(a); }

        /// <summary>The beam has a weight: its material's density and its section's area.</summary>
        bool hasWeight => model?.material != null && model.crossSection != null;

        /// <summary>The beam's weight per length (density times area), where it has one.</summary>
        value_with_units? linearWeightOf(BeamAnalysisFile beam) => hasWeight
            ? value_with_units.fromDouble(si(beam.material.weightDensity) * si(beam.crossSection.area), units(MeasurementType.forceDensity)) : null;

        /// <summary>
        /// Builds the default unit set on every call and returns its unit for the given measurement
        /// type.
        /// </summary>
        static unit_info units(MeasurementType type) => LightweightUserUnitsFacade.createDefaults().unitInfo(type);
        /// <summary>
        /// Converts to an SI magnitude through the beam solver adapter, so the weight products
        /// above multiply consistent units.
        /// </summary>
        static double si(value_with_units value) => ixsavo.calculation.BeamSolverModelAdapter.si(value);

        /// <summary>Shows the weight (or not) and, where the design differs, includes or excludes it through the controller.</summary>
        void switchOnBeamWeight(bool on)
        {
            // Visibility follows the requested state even when the model needs no change.
            totalWeight.hidden = linearWeight.hidden = !on;
            // Returning when the model already matches keeps receiveProps, which passes the
            // current flag, from writing to the design on every redraw.
            if (on == applyBeamWeight) return;
            design.parameters.weight.enable = on;
            Beam.applyEnableWeightToggle(design, this);
        }

        /// <summary>
        /// Carries the theme into the style helpers by reference.
        /// </summary>
        struct StyleContext
        {
            public theme _theme;
            public BeamCard owner;
        }
    }
}
