/*
 * Lets the font strategy style a moment label: draw forwards only the label settings to the
 * strategy's moment call.
 */
using jalrofen.vectors;
using jalrofen.drawing;
using beamer.common.constants;
using beamer.common.render;
using ixsavo.model;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using beamer.common.util;


namespace ixsavo.view.beam.labelicon
{
    /// <summary>	Icon for adding a moment. </summary>
    class MomentLabelIcon : LabelIcon
    {
        public void draw(IGraphics g, label_settings _settings, Vector location, Vector size, double screenSign)
        {
            this.fontStrategy.moment(_settings);
        }
    }
}
