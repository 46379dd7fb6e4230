using System;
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
using ixsavo.view.beam.icons;
using System.Collections.Generic;

namespace ixsavo.view.beam.loads
{
	/// <summary>	Draws a spring support (by calling "drawSpring").	</summary>
	class SpringSupportView : LoadView
	{
		internal override string Label { get; } = BCs.SPRING;

		/// <summary>
		/// size is 0.345 inch in pixels; the spring is twice that tall.
		/// </summary>
		double size => this.beamView.pixels_per_meter * (0.345 * inch);

		/// <summary>The spring's ends, its foot and its head at the beam, in spring sizes below the beam.</summary>
		static readonly Vector[] springGeo = { new Vector(0, 1), new Vector(0, 0) };
		/// <summary>The spring's height and its ground line's, and the box it takes from the beam down.</summary>
		double springHeight => 2 * size;
		double baseHeight => wheelHeight;
		/// <summary>
		/// The box runs down from the beam point by the spring plus its ground.
		/// </summary>
		rectangle bounds => new rectangle(location.x - size / 2, location.y, size, springHeight + baseHeight);

		/// <summary>
		/// This is null when there is no controller or its model is not a ConstraintModel. In that
		/// case no spring-constant label is made.
		/// </summary>
		ConstraintModel support => controller?.Model as ConstraintModel;
		bool hasSpringConstant => support?.springConstantY != null;
		string SISAValue => support?.springConstantY?.toString();
		/// <summary>A spring holds the beam up only: it takes no moment (triple), rolls on no wheel, is no link, and is not horizontal.</summary>
		readonly bool triple = false, wheel = false, link = false, horizontal = false;
		const string TD_t = "M";
		/// <summary>The support's moment and horizontal force reactions, as their labels show them.</summary>
		string freeMomentValue => momentResultLabel?.value;
		string FixedForceValue => forceXResultLabel?.value;
		/// <summary>The labels the support lays out, and those on its top row.</summary>
		readonly List<label_layout> topStack = new List<label_layout>(), ourLayouts = new List<label_layout>();

		/// <summary>A label of the support: its text and the size it takes.</summary>
		record label_layout(string text, double width, double height) {
			/// <summary>
			/// Stacked labels join with a newline, take the wider width and the summed height. For
			/// example, 40×12 and 55×12 give 55×24.
			/// </summary>
			public static label_layout stack(label_layout a, label_layout b) => new label_layout(a.text + "\n" + b.text, Math.Max(a.width, b.width), a.height + b.height);
			/// <summary>
			/// Only the text survives the conversion.
			/// </summary>
			public static implicit operator results_label(label_layout l) => new results_label { value = l.text };
		}

		static label_layout measured(string text) {
			// Every label is measured in 11-point Helvetica.
			var size = Font.measureStringToSize(text, new Font("Helvetica", 11));
			return new label_layout(text, size.x, size.y);
		}
		label_layout createFirstOrderLabel(IG graphicsFactory, string prefix, string value, int digits, LabelLayout layout) => measured(prefix + value);
		label_layout createSecondOrderLabel(IG graphicsFactory, string prefix, string value, LabelLayout layout) => measured(prefix + value);

		/// <summary>	The height of the spring, plus the parts of the support that are above the spring.	</summary>
		public override rectangle renderRectangle { get {
			pen3.dash_pattern = null;
			pen3.line_length = 5;
			// springGeo[1].y is 0, so the tip and the top sit at the beam.
			var tip = size * springGeo[1].y;
			var top = location.y + tip;
			// For sign −1 the top moves up by baseHeight. The height is always springHeight, for
			// example 20 for a size of 10.
			if (sign == -1) top -= baseHeight;
			return new rectangle(bounds.left, top, bounds.W, bounds.H - baseHeight);
		} }

		/// <summary>	Placeholder method; layout methods do not draw anything.	</summary>
		protected override void renderInTouchRectangle(IGraphics g, Pen pen) => new SpringIcon().draw(g, new Vector(-Support_Width_Inches / 2, 0), new Vector(Support_Width_Inches, 2 * Support_Height_Inches), sign, null, currentState.screenScale, pen, beamViewscreenLoadHeight, beamViewscreenBeamHalfThickness);

		/// <summary>	Lays out labels as per normal, but adjusts layout to put more first/second order labels on each side.</summary>
		public override void layoutTopLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
		{
			// heights for first and second order labels
			double firstOrder = location.y - (baseHeight + springHeight + (0.5 * inch) * beamView.pixels_per_meter);
			// Second-order labels sit 0.275 inch past the spring and ground, closer than
			// first-order ones at 0.5 inch.
			double secondOrder = location.y - (baseHeight + springHeight + (0.275 * inch) * beamView.pixels_per_meter);

			// allow the base layout method to add the labels
			base.layoutTopLabels(graphicsFactory, largeLabelBaseline, stringLineLayout);

			// add spring constant (second order label)
			if (hasSpringConstant) {
				// add the spring constant symbol and value
				var springConstantLayout = createSecondOrderLabel(graphicsFactory, "k = ", SISAValue, stringLineLayout);
				// hasSpringConstant guarantees a value here. The label is inserted first among the
				// second-order labels.
				springConstantLabel = springConstantLayout;

				// add the label (in the top strategy content)
				secondOrderLabelHolders.Insert(0, springConstantLabelController);
			}

			// add free moment
			if (triple && !wheel && !link) {
				// create the layout
				var momentLayout = createFirstOrderLabel(graphicsFactory, TD_t + ": ", freeMomentValue, 2, stringLineLayout);
				momentResultLabel = momentLayout;

				// add the label (in the top strategy content)
				firstOrderLabelHolders.Add(momentLabelController);
			}

			// horizontal/parallel with moment (and the value of that moment)
			if (horizontal && triple && wheel && freeMomentValue != null) {
				// create the labels
				var T_r = createFirstOrderLabel(graphicsFactory, "T = ", FixedForceValue, 0, stringLineLayout);
				var T_m = createFirstOrderLabel(graphicsFactory, TD_t + ": ", freeMomentValue, 2, stringLineLayout);

				// stack the layout, as a single hook point
				var stackedLayout = label_layout.stack(T_r, T_m);

				// store the layout in the top strategy content
				topStack.Add(T_r);
				topStack.Add(T_m);

				// create a margin box, as is necessary for every top-level hook point
				var marginBox = (firstOrder, firstOrder + stackedLayout.height);

				// note that there is a single hook point
				firstOrderLabelHolders.Add(forceXResultController);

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
				var marginBox = (firstOrder, firstOrder + T_label.height);

				// note that there is a single hook point
				firstOrderLabelHolders.Add(forceXResultController);

				// generate the label
				ourLayouts.Add(T_label);
			}

			// based on the number of first- and second-order labels, adjust the placement of those labels
			addLabelsFromHolders(firstOrderLabelHolders, firstOrder, graphicsFactory, stringLineLayout);
			// Both lists are placed only after every label has been added.
			addLabelsFromHolders(secondOrderLabelHolders, secondOrder, graphicsFactory, stringLineLayout);
		}

		/// <summary>	Do not lay out any bottom labels.</summary>
		public override void layoutBottomLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
		{
			// no bottom labels
		}
	}
}
