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

        public label_settings labelSettings
        {
            get { return labelSettingsValue; }
            set { labelSettingsValue = value; }
        }
    }
}
