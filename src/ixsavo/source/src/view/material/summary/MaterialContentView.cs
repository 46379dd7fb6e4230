/*
 * Lists the properties of one material in a vertical scroll view, one 44-point row per property.
 * receiveProps sets each row's caption and formatted value, and hides a row when its value is
 * missing or has no unit name. It then relayouts, and LayoutSubviews stacks only the visible rows
 * and sets the scroll content height to match.
 */
using jalrofen.config;
using jalrofen.view;
using ixsavo.config;
using ixsavo.model.design;
using ixsavo.model.material;
using ixsavo.view.crosssections;
using ixsavo.view.crosssections.summary;
using ixsavo.view.design;

using beamer.model.material;
using jalrofen.app;
using ixtaro.numerics;
using ixsavo.development;
using ixsavo.model;
using System.Linq;

namespace ixsavo.view.material.summary
{
	/*  MaterialContentView
	-----------------------------------------------------------------------------*/

	internal class MaterialContentView : PortableVerticalScrollView
	{
		private DesignationNamePropertyView name;
		private DetailsPropertyView elasticModulus;
		private DetailsPropertyView shearModulus;
		private DetailsPropertyView weightDensity;
		private DetailsPropertyView yieldStrength;
		private DetailsPropertyView minimumTensileStrength;
		private DetailsPropertyView shearStrength;
		private DetailsPropertyView maxFiberStrengthPositive;
		private DetailsPropertyView maxFiberStrengthNegative;
		private DetailsPropertyView maxFiberStrengthYY;

		public override void create()
		{
			// Display order follows this array, with the name first and the three bending
			// strengths last.
			children = new IPortableView[]
			{
				name = new DesignationNamePropertyView { leftColumnWidth = 8 },
				elasticModulus = new DetailsPropertyView(), shearModulus = new DetailsPropertyView(), weightDensity = new DetailsPropertyView(),
				yieldStrength = new DetailsPropertyView(), minimumTensileStrength = new DetailsPropertyView(), shearStrength = new DetailsPropertyView(),
				maxFiberStrengthPositive = new DetailsPropertyView(), maxFiberStrengthNegative = new DetailsPropertyView(), maxFiberStrengthYY = new DetailsPropertyView(),
			};
			// The same array is kept so that layout can walk the rows in order.
			foreach (var child in children) addSubview(child);
		}

		private IPortableView[] children;

		/// <summary>The rows that have a value, one under the other.</summary>
		public override void LayoutSubviews()
		{
			// Example: the name row plus four visible value rows gives five rows of 44 and a
			// content height of 220.
			var y = 0.0;
			// The foreach casts each child to this type, so a child of any other type would throw
			// InvalidCastException here.
			foreach (APortableView<jalrofen.view.IPlainNativeView> child in children)
			{
				// A hidden row takes no space, so the rows below move up.
				if (child.hidden) continue;
				child.frame = new jalrofen.drawing.rectangle(0, y, width, 44);
				y += 44;
			}
			contentSize = new jalrofen.vectors.Vector(width, y);
		}

		public void receiveProps((material_db_record material, material_strength_lookup strength, material_model model) model,
			LightweightUserUnitsFacade units, number_display_formatting notation)
		{
			void applyValue(DetailsPropertyView label, value_with_units? value, string semantic)
			{
				// A value shows only when it is present and its units have a name id; otherwise
				// the description is cleared and the row is hidden.
				var known = value is value_with_units v && v.units.nameId != null;
				label.caption = semantic;
				label.description = known ? value.Value.format(units, notation) : null;
				label.hidden = !known;
				label.invalidate();
			}

			name.caption = model.material.name;
			// Empty or null parts are dropped before joining. For example, a code and a grade with
			// no standard name give "code grade" with one space.
			name.description = string.Join(" ", new[] { model.material.standardCode, model.material.standardName, model.material.gradeName }.Where(text => !string.IsNullOrEmpty(text)));
			name.invalidate();
			applyValue(elasticModulus, model.model.elasticModulus, "Elastic modulus E");
			applyValue(shearModulus, model.model.shearModulus, "Shear modulus G");
			applyValue(weightDensity, model.model.weightDensity, "Density ρ");
			applyValue(yieldStrength, model.model.yieldStrength, "Yield strength Fy");
			applyValue(minimumTensileStrength, model.model.minimumTensileStrength, "Tensile strength Fu");
			applyValue(shearStrength, model.model.shearStrength, "Shear strength Fv");
			applyValue(maxFiberStrengthPositive, model.model.bendingStrength, "Bending strength Fb+");
			applyValue(maxFiberStrengthNegative, model.model.negativeBendingStrength, "Bending strength Fb−");
			// Unlike the other strengths, Fb yy is read from the material record, not from the
			// model.
			applyValue(maxFiberStrengthYY, model.material.extremeFiberStressYY, "Bending strength Fb yy");
			// Relayout is needed because the hidden flags above change which rows take space.
			relayout();
		}
	}
}
