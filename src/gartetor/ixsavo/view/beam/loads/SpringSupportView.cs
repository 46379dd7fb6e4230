using jalrofen.drawing;
using jalrofen.vectors;
using ixtaro.rounding.operators;
using beamer.common.render;
using beamer.common.constants;
using ixsavo.model;
using ixtaro.numerics;
using ixtaro.units.length;

using ixsavo.model.design;
using ixsavo.model.design.loads;

namespace ixsavo.view.beam.loads
{
	/// <summary>	Draws a spring support (by calling "drawSpring").	</summary>
	class SpringSupportView : LoadView
	{
		internal override string Label { get; } = BCs.SPRING;

		double size => this.beamView.pixels_per_meter * (0.345 * inch);

		/// <summary>	The height of the spring, plus the parts of the support that are above the spring.	</summary>
		public override rectangle renderRectangle { get {
			pen3.dash_pattern = null;
			pen3.line_length = 5;
			var tip = size * springGeo[1].y;
			var top = location.y + tip;
			if (sign == -1) top -= baseHeight;
			return new rectangle(bounds.left, top, bounds.W, bounds.H - baseHeight);
		} }

		/// <summary>	Placeholder method; layout methods do not draw anything.	</summary>
		protected override void renderInTouchRectangle(IGraphics g, Pen pen) { }

		/// <summary>	Lays out labels as per normal, but adjusts layout to put more first/second order labels on each side.</summary>
		public override void layoutTopLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
		{
			// heights for first and second order labels
			double firstOrder = location.y - (baseHeight + springHeight + (0.5 * inch) * beamView.pixels_per_meter);
			double secondOrder = location.y - (baseHeight + springHeight + (0.275 * inch) * beamView.pixels_per_meter);

			// allow the base layout method to add the labels
			base.layoutTopLabels(graphicsFactory, largeLabelBaseline, stringLineLayout);

			// add spring constant (second order label)
			if (hasSpringConstant) {
				// add the spring constant symbol and value
				var springConstantLayout = createSecondOrderLabel(graphicsFactory, "k = ", SISAValue, stringLineLayout);
				springConstantLabel = springConstantLayout;

				// add the label (in the top strategy content)
				secondOrderLabelHolders.inset(0, new Vector(-springConstantLayout.width / 2, secondOrder), springConstantLayout);
			}

			// add free moment
			if (triple && !wheel && !link) {
				// create the layout
				var momentLayout = createFirstOrderLabel(graphicsFactory, TD_t + ": ", freeMomentValue, 2, stringLineLayout);
				momentLabel = momentLayout;

				// add the label (in the top strategy content)
				firstOrderLabelHolders.insert(momentLayout);
			}

			// horizontal/parallel with moment (and the value of that moment)
			if (horizontal && triple && wheel && ForceAndMomentsValue.value[0, 2] != 0) {
				// create the labels
				var T_r = createFirstOrderLabel(graphicsFactory, "T = ", FixedForceValue, 0, stringLineLayout);
				var T_m = createFirstOrderLabel(graphicsFactory, TD_t + ": ", freeMomentValue, 2, stringLineLayout);

				// stack the layout, as a single hook point
				var stackedLayout = LabelLayout.stack(T_r, T_m);

				// store the layout in the top strategy content
				topStack.Add(T_r);
				topStack.Add(T_m);

				// create a margin box, as is necessary for every top-level hook point
				var marginBox = new ixsavo.model.design.loads.LabelBox(firstOrder, firstOrder + stackedLayout.height);

				// note that there is a single hook point
				firstOrderLabelHolders.insert(stackedLayout, marginBox);

				// generate a label
				ourLayouts.Add(stackedLayout);
			}
			// horizontal/parallel without moment
			else if (horizontal && FixedForceValue != null) {
				// create the label layout
				var T_label = createFirstOrderLabel(graphicsFactory, "T = ", FixedForceValue, 0, stringLineLayout);

				// store the layout in the top strategy content
				topStack.Add(T_label);

				// create a margin box, as is necessary for every top-level hook point
				var marginBox = new ixsavo.model.design.loads.LabelBox(firstOrder, firstOrder + T_label.height);

				// note that there is a single hook point
				firstOrderLabelHolders.insert(T_label, marginBox);

				// generate the label
				ourLayouts.Add(T_label);
			}

			// based on the number of first- and second-order labels, adjust the placement of those labels
			addLabelsFromHolders(firstOrderLabelHolders, firstOrder, graphicsFactory, stringLineLayout);
			addLabelsFromHolders(secondOrderLabelHolders, secondOrder, graphicsFactory, stringLineLayout);
		}

		/// <summary>	Do not lay out any bottom labels.</summary>
		public override void layoutBottomLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
		{
			// no bottom labels
		}
	}
}
