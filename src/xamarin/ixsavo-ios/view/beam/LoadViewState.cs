using jalrofen.vectors;

namespace ixsavo.view.beam {
	internal class LoadViewState {
		public Vector screenLoadOrigin = default;
		public Vector screenLoadOrigin2 = default;
		public Vector screenLoadTip = default;
		public Vector screenLoadTip2 = default;
		public double? horizontalScreenScaleOverride;

		public double screenScale; // stretch factor from magntudes into screenlength
		
		public double screenSign;
		public double screenSign2 = 1.0;
		public double screenMagnitudeAbs;
		public double screenMagnitude2Abs;

		public DistanceToBeam screenTouchDistanceToBeam;
		public double angle = 0;
	}
}
