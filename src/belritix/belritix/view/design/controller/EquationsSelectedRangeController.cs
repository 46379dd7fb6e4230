/*
 * Finds which equation partition along the beam holds the horizontal ruler's x position. It
 * records that partition's index as currentPage and its bounds, ordered low to high, in the
 * interpolated fields. The parameterless update runs appController.performCalculations and hands
 * the flattened equations to the array overload, which does the scan.
 */
using ixtaro.equations;
using ixtaro.numerics;
using ixsavo.model;
using ixsavo.model.calculation;
using ixsavo.model.equations;
using ixsavo.model.grid;
using ixsavo_curves_shared.model.grid;

namespace ixsavo.view.design.controller
{
	partial class EquationsSelectedRangeController
	{
		public BeamDesignViewController appController;

		int _currentPage;

		public int currentPage
		{
			get { return _currentPage; }
			private set { _currentPage = value; }
		}
		
		public double interpolatedLeft {
			set{ interpolatedLeftRight( value, null ); }
		}

		public double interpolatedRight {
			set { interpolatedLeftRight( null, value ); }
		}

		double _interpolatedLeft, _interpolatedRight;

		/// <summary>
		/// A null side is skipped, so each public setter changes only its own field and leaves the
		/// other as it was.
		/// </summary>
		void interpolatedLeftRight( double? left, double? right )
		{
			if ( left != null ) _interpolatedLeft = left.Value;
			if ( right != null ) _interpolatedRight = right.Value;
		}

		public void updateCurrentPageAndRangesFromRulerPosition()
		{
			var results = appController.performCalculations();
			this.updateCurrentPageAndRangesFromRulerPosition( results.flattenedEquations );
		}

		/// <summary>
		/// The page is reset to 0 on every call. If no partition holds the ruler it stays 0 and the
		/// stored bounds keep their earlier values; if several do, the last one scanned wins.
		/// </summary>
		public void updateCurrentPageAndRangesFromRulerPosition( EquationPartition[] equations )
		{
			//00	Set currentPage to the value of the current page
			this.currentPage = 0;

			//01	Determine which section of the beam the ruler is on (by position)
			var ri = 0;
			foreach ( var r in equations )
			{
				var left = r.left.value;
				var right = r.right.value;

				// Partitions may run right to left, and the swap makes the range test work either
				// way: left 5 and right 2 are tested as 2 to 5.
				if ( right < left )
				{
					var junk = left;
					left = right;
					right = junk;
				}

				// With no pointer the position is null, and a lifted comparison against null is
				// false, so no partition matches.
				var rulerPosition = appController.horizontalPointer?.x;

				if ( left <= rulerPosition && rulerPosition <= right )
				{
					this.currentPage = ri;

					this.interpolatedLeft = left;
					this.interpolatedRight = right;
				}

				++ri;
			}
		}
	}
}
