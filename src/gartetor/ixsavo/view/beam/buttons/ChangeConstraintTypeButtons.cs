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

            // No loadController is set here, so these buttons only act through their click
            // delegate.
            Buttons = new LoadButton[]{
                new SimpleButton{ pen = beamView.constantPen }, new HingeButton{ pen = beamView.constantPen }, new GerberButton{ pen = beamView.constantPen },
                new HorizontalRollerButton{ pen = beamView.constantPen }, new VerticalRollerButton{ pen = beamView.constantPen },
                new SpringButton{ pen = beamView.constantPen }, new FixedButton{ pen = beamView.constantPen },
            };

            //	Wire up the controllers that deal with screen interaction events
            for (var i = 0; i < Buttons.Length; ++i)
            {
                // LoadButton.click passes each button's loadOrSupportType, so a click applies that
                // button's type to the current selection.
                Buttons[i].onClick = onClick;
            }
        }

        /// <summary> Change the current constraint (what happens when a constraint type button is clicked in the design view buttons). </summary>
        void onClick(string constraintType)
        {
            this.beamView.controller.changeSelectionConstraintType(constraintType);
        }

        /// <summary> Draw the constraint type buttons, with highlighting applicable to the current constraint type. </summary>
        public override void draw(IGraphics g)
        {
            //	display the buttons, except for certain cases
            for (var i = 0; i < Buttons.Length; ++i)
            {
                // Unlike the add row, the selection hides nothing here; only skipIndex is left
                // out.
                if (i != skipIndex) Buttons[i].Draw(g);
            }
        }
    }
}
