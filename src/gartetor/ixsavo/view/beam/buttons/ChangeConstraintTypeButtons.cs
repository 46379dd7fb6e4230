using jalrofen.vectors;
using jalrofen.drawing;
using beamer.common.constants;
using beamer.common.render;
using fcs.math.functions;
using ixsavo.model.design;

namespace ixsavo.view.beam.buttons
{
    /// <summary>	The buttons that are drawn in the second row of the design view - these change the constraint type.	</summary>
    class ChangeConstraintTypeButtons : ButtonView
    {
        /// <summary>	Constructor.	</summary>
        public ChangeConstraintTypeButtons(BeamView beamView)
        {
            this.beamView = beamView;

            //	Wire up the controllers that deal with screen interaction events
            for (var i = 0; i < beamView.supportTraits.portals.Count; ++i)
            {
                beamView.supportTraits.portals[i].onClick = onClick;
            }
        }

        /// <summary> Change the current constraint (what happens when a constraint type button is clicked in the design view buttons). </summary>
        void onClick(string constraintType)
        {
            var latest_stype = this.beamView.model.supports.constraintType;
            this.beamView.markedForUpdate = true;
            this.beamView.supportsLabelController.writeToModel(1,
                                                          latest_stype,
                                                          units.none.unit_factory);
            this.beamView.supportsLabelController.value = constraintType;
            this.beamView.supportsLabelController.invalidate();
            this.beamView.model.supports.constraintType = constraintType;
        }

        /// <summary> Draw the constraint type buttons, with highlighting applicable to the current constraint type. </summary>
        public override void draw(IGraphics g)
        {
            //	display the buttons, except for certain cases
            for (var i = 0; i < Buttons.Length; ++i)
            {
                if (i != skipIndex) Buttons[i].Draw(g);
            }
        }
    }
}
