/*
 * Plain holder for a touch's distance to the beam as fractions along x, along y and overall, plus
 * two intensity values.
 */
namespace ixsavo.view.beam {
	internal class DistanceToBeam {
		public double fractionalDistanceToBeamX;
		public double fractionalDistanceToBeamY;
		public double thresholdIntensity;
		public double stretchyIntensity;

		public double fractionalDistanceToBeamOverall;
	}
}
