/*
 * Holds a beam's drawing state: its section stylesheet, reference paths, centroid, axis and
 * centerline switches, rotation, side-view bounds and label settings.
 */
namespace beamer.common.render
{
    class BeamSprite
    {
        public SectionStylesheet stylesheet;
        label_settings labelSettingsValue;
        public beamer.model.render.rasterized_path[] referenceRasterizedPath;
        public jalrofen.vectors.Vector centroid;
        public bool drawCenterline;
        public bool drawAxes;
        public int degreesClockwise;
        /// <summary>The beam's lower corners and its depth, when it is drawn from the side.</summary>
        public jalrofen.vectors.Vector leftLowerBound;
        public jalrofen.vectors.Vector rightLowerBound;
        public double depth;

        /// <summary>
        /// The getter returns a copy of the struct, so callers must assign any change back through
        /// the setter.
        /// </summary>
        public label_settings labelSettings
        {
            get { return labelSettingsValue; }
            set { labelSettingsValue = value; }
        }
    }
}
