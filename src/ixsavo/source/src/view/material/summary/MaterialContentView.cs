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
		}

		private IPortableView[] children;

		public override void LayoutSubviews()
		{
		}

		public void receiveProps((material_db_record material, material_strength_lookup strength, material_model model) model,
			LightweightUserUnitsFacade units, number_display_formatting notation)
		{
			void applyValue(DetailsPropertyView label, value_with_units? value, string semantic)
			{
			}
		}
	}
}
