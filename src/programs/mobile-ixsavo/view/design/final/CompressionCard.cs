/*
 * Edits a design's compression limits: the compression safety factor, the resistance factor and
 * the effective length factors Kx, Ky and Kz. create builds the labels and inputs and binds the
 * three K inputs to Limits setters. wireEvents binds the two factor inputs and subscribes
 * receiveProps to the design model's onRedraw. Edits go out through Limits and come back as
 * redraws, where receiveProps copies the current limits into the inputs. unwireEvents detaches the
 * redraw handler again.
 */
using System;
using CoreGraphics;
using UIKit;
using ixtaro.numerics;
using ixtaro.numerics.units;
using jalrofen.ios.view;
using ixsavo.view.design.numpad;
using ixsavo.view.components;
using jalrofen.core;
using jalrofen.core.lang;
using jalrofen.view.events;
using jalrofen.view;
using ixsavo.view.design.controller;
using ixsavo.view.design;
using ixsavo.model.scripting.structures;
using ixsavo.model.design;
using jalrofen.apps.view;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using ixsavo.view.design.controller.edit;

namespace ixsavo.view.design.cards
{
    class CompressionCard : LimitsInputCard, PropsReceiver
    {
        public bool isReadOnly { set { } }
        public bool isFrameBeam { set { } }
        bool readOnly = false, frameBeam = false;

        PortableLabelView compressionTitle, safetyFactorLabel, resistanceFactorLabel, effectiveLengthFactorLabel;
        ixsavo.view.design.numpad.ValueWithUnitsInputView safetyFactor, resistanceFactor,
            Kx, Ky, Kz;

        theme theme { get { return base.theme; } }
        stylesheet editableStyle { get { return theme.getStylesheet("edit-properties"); } }
        stylesheet readOnlyStyle { get { return theme.getStylesheet("readonly-properties"); } }

        IPortableView[] topColumn { get { return new IPortableView[] { compressionTitle }; } }
        /// <summary>
        /// The safety factor and the three K inputs stack in the left column, and the resistance
        /// factor stands alone on the right.
        /// </summary>
        IPortableView[] leftColumn { get { return new IPortableView[] { safetyFactor, Kx, Ky, Kz, }; } }
        IPortableView[] rightColumn { get { return new IPortableView[] { resistanceFactor, }; } }

        public override void create()
        {
            titleLabel.text = "Compression";
            (compressionTitle, safetyFactorLabel, resistanceFactorLabel, effectiveLengthFactorLabel) = (new PortableLabelView("Effective length factors (K)"), new PortableLabelView("Safety factor"), new PortableLabelView("Resistance factor"), new PortableLabelView("K"));
            (safetyFactor, resistanceFactor, Kx, Ky, Kz) = (input("Ωc"), input("φc"), input("Kx"), input("Ky"), input("Kz"));
            addSubview(compressionTitle);
            var context = new StyleContext { _theme = theme, owner = this };
            styleTitle(compressionTitle, ref context);
            styleLabel(safetyFactorLabel, ref context);
            styleLabel(resistanceFactorLabel, ref context);
            styleLabel(effectiveLengthFactorLabel, ref context);
            // style() assigns editableStyle to every input, so whenever it runs after this it
            // replaces these fixed bordered stylesheets.
            configureInput(safetyFactor);
            configureInput(resistanceFactor);
            // The K inputs are bound once here, while the two factor inputs are bound in
            // wireEvents instead.
            bindInput(Kx, (c, s, x) => Limits.setKx(c, s, x)); end(Kx);
            bindInput(Ky, (c, s, x) => Limits.setKy(c, s, x)); end(Ky);
            bindInput(Kz, (c, s, x) => Limits.setKz(c, s, x)); end(Kz);
        }

        public override void style()
        {
            base.style();
            var context = new StyleContext { _theme = theme, owner = this };
            styleTitle(compressionTitle, ref context);
            styleLabel(safetyFactorLabel, ref context);
            styleLabel(resistanceFactorLabel, ref context);
            styleLabel(effectiveLengthFactorLabel, ref context);
            styleInput(safetyFactor, editableStyle, ref context);
            styleInput(resistanceFactor, editableStyle, ref context);
            styleInput(Kx, editableStyle, ref context);
            styleInput(Ky, editableStyle, ref context);
            styleInput(Kz, editableStyle, ref context);
            styleTitle(compressionTitle, ref context);
        }

        public override void wireEvents()
        {
            base.wireEvents();
            Action appearanceChanged = delegate { style(); LayoutSubviews(); };
            var broker = design.model;
            // Removing first keeps repeated wireEvents calls from attaching receiveProps twice.
            broker.onRedraw -= receiveProps;
            //
            appearanceChanged();
            broker.onRedraw += receiveProps;
            // bindInput assigns onValueChanged rather than adding to it, so binding again on each
            // wireEvents replaces the earlier handler.
            bindInput(safetyFactor, (c, s, x) => Limits.setCompressionSafetyFactor(c, s, x));
            bindInput(resistanceFactor, (c, s, x) => Limits.setCompressionResistanceFactor(c, s, x));
        }

        public override void unwireEvents()
        {
            base.unwireEvents();
            design.model.onRedraw -= receiveProps;
        }

        public override void LayoutSubviews()
        {
            float x = 0, y = (float)titleLabel.Frame.bottom + 10, w = (float)Frame.width;
            positionColumns(x, y, w);
        }

        void positionColumns(float x, float y, float w)
        {
            float padding = 16;
            // The editable stylesheet's outset, or 0 when it has none, pushes the heading down,
            // and the heading row starts at that outset plus 50.
            float verticalPad = (float)(editableStyle.outset ?? 0);
            // The heading spans from the card's middle to 16 from the right edge. The columns
            // split at w / 2, so on a 400-wide card the left runs from 16 to 200 and the right
            // from 200 to 384.
            layoutViewsToFit(topColumn.inRow(1), new UIEdgeInsets(verticalPad + 50, w / 2, 0, padding));
            layoutViewsToFit(leftColumn.inColumn(1), new UIEdgeInsets(0, padding, 0, w / 2));
            layoutViewsToFit(rightColumn.inColumn(1), new UIEdgeInsets(0, (w / 2), 0, padding));
        }

        public void receiveProps()
        {
            update(design.model.design);
            var compression = limits;
            safetyFactor.Value = factor(compression.compressionSafetyFactor);
            Kx.Value = factor(compression.kx);
            Ky.Value = factor(compression.ky);
            Kz.Value = factor(compression.kz);
            var unit = compression;
            // The resistance factor is only assigned when factor yields a value; otherwise the
            // input keeps what it last showed.
            if (factor(unit.compressionResistanceFactor) is value_with_units value)
                resistanceFactor.Value = value;
            showFactors(safetyFactor, resistanceFactor);
        }
        void styleLabel(PortableLabelView label, ref StyleContext a) { label.foreground = a._theme.foreground; }
        void styleTitle(PortableLabelView label, ref StyleContext a) { label.foreground = a._theme.secondary_text_color; }
        void styleInput(ValueWithUnitsInputView input, stylesheet? _baseStyle, ref StyleContext a)
        {
            stylesheet baseStyle = _baseStyle ?? readOnlyStyle;
            // No font-size stylesheet is layered on here, and a null base falls back to read-only.
            input.Style = baseStyle;
        }
        /// <summary>
        /// The setter receives this card, the current design controller and the new value, which
        /// may be null; setFeedback is given a callback that invalidates the input.
        /// </summary>
        void bindInput(ValueWithUnitsInputView input, Action<CompressionCard, BeamDesignViewController, value_with_units?> setter) { input.onValueChanged = value => setter(this, design, value); setFeedback(input, w => w.invalidate()); }
        /// <summary>
        /// Shared static helper that gives an input a one-point gray border on white.
        /// </summary>
        internal static void configureInput(ValueWithUnitsInputView input) { input.Style = new stylesheet(borderWidth: 1, borderColor: color.gray_60, backgroundColor: color.white); }
        struct StyleContext { public theme _theme; public CompressionCard owner; }
    }
}
