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

        theme theme { get { return ServiceLocator.application.theme; } }
        stylesheet editableStyle { get { return theme.getStylesheet("edit-properties"); } }
        stylesheet readOnlyStyle { get { return theme.getStylesheet("readonly-properties"); } }

        IPortableView[] topColumn { get { return new IPortableView[] { compressionTitle }; } }
        IPortableView[] leftColumn { get { return new IPortableView[] { safetyFactor, Kx, Ky, Kz, }; } }
        IPortableView[] rightColumn { get { return new IPortableView[] { resistanceFactor, }; } }

        public override void create()
        {
            var context = new StyleContext { _theme = theme, owner = this };
            styleTitle(compressionTitle, ref context);
            styleLabel(safetyFactorLabel, ref context);
            styleLabel(resistanceFactorLabel, ref context);
            styleLabel(effectiveLengthFactorLabel, ref context);
            configureInput(safetyFactor);
            configureInput(resistanceFactor);
            bindInput(Kx, (c, s, x) => s.setCompressionNgXValue(x)); end(Kx);
            bindInput(Ky, (c, s, x) => s.setCompressionNgYValue(x)); end(Ky);
            bindInput(Kz, (c, s, x) => s.setCompressionNgZValue(x)); end(Kz);
        }

        public override void style()
        {
            base.style();
            var context = new StyleContext { _theme = theme, owner = this };
            styleTitle(compressionTitle, ref context);
            styleLabel(safetyFactorLabel, ref context);
            styleLabel(resistanceFactorLabel, ref context);
            styleLabel(effectiveLengthFactorLabel, ref context);
            styleInput(safetyFactor, safetyFactor._style, ref context);
            styleInput(resistanceFactor, resistanceFactor._style, ref context);
            styleInput(Kx, Kx._style, ref context);
            styleInput(Ky, Ky._style, ref context);
            styleInput(Kz, Kz._style, ref context);
            styleTitle(compressionTitle, ref context);
        }

        public override void wireEvents()
        {
            base.wireEvents();
            Action appearanceChanged = delegate { style(); LayoutSubviews(); };
            EventBroker broker = ServiceLocator.eventBroker;
            EventBroker.clearChildListeners(this);
            //
            broker.addListener<ThemeUpdatedEvent>(this, delegate { appearanceChanged(); });
            broker.addListener<ModelUpdatedEvent>(this, delegate { receiveProps(); });
            bindInput(safetyFactor, (c, s, x) => s.setCompressionSafetyFactorValue(x));
            bindInput(resistanceFactor, (c, s, x) => s.setCompressionResistanceFactorValue(x));
        }

        public override void unwireEvents()
        {
            base.unwireEvents();
        }

        public override void LayoutSubviews()
        {
            float x = 0, y = titleLabel.Frame.Bottom + 10, w = Frame.Width;
            positionColumns(x, y, w);
        }

        void positionColumns(float x, float y, float w)
        {
            float padding = 16;
            float verticalPad = editableStyle.pad(ServiceLocator.application.theme, editableStyle.@int("padding-vertical")).rect.y_axis_pad;
            layoutViewsToFit(topColumn.inRow(1), new UIEdgeInsets(padding + verticalPad, padding, 0, padding));
            layoutViewsToFit(leftColumn.inColumn(2), new UIEdgeInsets(padding + 60, padding, 0, 2 * (w / 3)));
            layoutViewsToFit(rightColumn.inColumn(2), new UIEdgeInsets(padding + 60, (w / 3), 0, padding));
        }

        public void receiveProps()
        {
            update(model);
            var compression = model.design_preset.instance;
            safetyFactor.Value = compression.safety_factor;
            Kx.Value = compression.compression_ng_x;
            Ky.Value = compression.compression_ng_y;
            Kz.Value = compression.compression_ng_z;
            ixsavo.model.design.unit_policy unit = ixsavo.model.design.unit_policy.cgs;
            if (unit.ts<value_with_units?>(data().resistance_factor, "pi") is value_with_units value)
                resistanceFactor.Value = value;
        }
        void styleLabel(PortableLabelView label, ref StyleContext a) { label.Style(scriptvar.cdd[label], a._theme); }
        void styleTitle(PortableLabelView label, ref StyleContext a) { label.Style(scriptvar.cdd[label], a._theme); }
        void styleInput(ValueWithUnitsInputView input, stylesheet? _baseStyle, ref StyleContext a)
        {
            stylesheet baseStyle = _baseStyle ?? readOnlyStyle;
            input.Style = baseStyle;
        }
        void bindInput(ValueWithUnitsInputView input, Action<CompressionCard, BeamDesignViewController, value_with_units?> setter) { input.OnNewValue = value => setter(this, design, value); setFeedback(input, w => w.Style()); }
        internal static void configureInput(ValueWithUnitsInputView input) { input.showBorder = true; input.showBackground = true; }
        struct StyleContext { public theme _theme; public CompressionCard owner; }
    }
}
