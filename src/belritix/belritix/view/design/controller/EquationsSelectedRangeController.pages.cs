using System;

namespace ixsavo.view.design.controller
{
	/// <summary>The equation page the ruler's range shows, passed on to the equations views.</summary>
	partial class EquationsSelectedRangeController
	{
		int visiblePage;
		/// <summary>Called with the page to show when it is propagated.</summary>
		public Action<int> onVisibleEquationPageIndex;

		public int visibleEquationPageIndex { set => visiblePage = value; }

		public void propagateVisibleEquationPageIndex() => onVisibleEquationPageIndex?.Invoke(visiblePage);
	}
}
