using System;
using System.Linq;
using ixtaro.numerics;
using ixtaro.drawing.structuredtext;
using jalrofen.apps.view;
using jalrofen.view;
using ixsavo.model.design;
using ixsavo.view.components;
using ixsavo.view.design.numpad;

namespace ixsavo.view.design.cards
{
    /// <summary>
    /// A card of one check's limits: its inputs show the design's limits and write them through the edits of the
    /// design's controller, and it reads them again each time the design is redrawn. Allowable Stress Design takes
    /// safety factors, Load and Resistance Factor Design takes resistance factors.
    /// </summary>
    class LimitsInputCard : Card
    {
        /// <summary>The limits the design sets (a design with none yet: none set).</summary>
        protected limits_model limits => model?.limits ?? new limits_model();

        protected bool isLRFD => model?.designMethod == "LRFD";

        /// <summary>A factor of the limits as the inputs show it (a plain number, of no units).</summary>
        protected static value_with_units? factor(decimal? value) => value is decimal d ? value_with_units.fromDouble((double)d, DimensionlessUnits.Dimensionless.key) : null;

        /// <summary>A new input of the card, captioned; a plain number, none typed yet reads as zero.</summary>
        protected ValueWithUnitsInputView input(string caption)
        {
            var view = new ValueWithUnitsInputView { structuredCaption = StructuredText.plain(caption), viewWithinScroll = this, defaultValue = factor(0) };
            addSubview(view);
            return view;
        }

        /// <summary>The input gives feedback once its value is kept.</summary>
        protected void setFeedback(ValueWithUnitsInputView input, Action<ValueWithUnitsInputView> feedback) => input.onPersist = () => feedback(input);

        /// <summary>Closes an input's binding: its value may not be left empty.</summary>
        protected void end(ValueWithUnitsInputView input) => input.allowNull = false;

        /// <summary>Shows the safety factor for ASD, the resistance factor for LRFD.</summary>
        protected void showFactors(IPortableView safetyFactor, IPortableView resistanceFactor)
        {
            safetyFactor.hidden = isLRFD;
            resistanceFactor.hidden = !isLRFD;
        }

        /// <summary>The inputs shown, two to a row, under the title.</summary>
        public override void LayoutSubviews() =>
            layoutViewsToFit(children.OfType<ValueWithUnitsInputView>().Where(v => !v.hidden).ToArray<IPortableView>().inColumn(2), new UIKit.UIEdgeInsets(8, 16, 0, 16));

        public override void wireEvents()
        {
            base.wireEvents();
            if (this is not PropsReceiver card) return;
            design.model.onRedraw -= card.receiveProps;
            design.model.onRedraw += card.receiveProps;
        }

        public override void unwireEvents()
        {
            base.unwireEvents();
            if (this is PropsReceiver card) design.model.onRedraw -= card.receiveProps;
        }
    }
}
