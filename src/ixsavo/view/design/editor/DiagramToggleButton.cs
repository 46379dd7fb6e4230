/*
 * A label button that draws its title at size 18 and an optional subtitle at size 12 over a
 * displaced background, which sizeAndColorTitleAndSubtitle positions and colours first.
 */
namespace ixsavo.view.design.editor
{
    using jalrofen.drawing;
    using jalrofen.view;
    using ixsavo.view.components;

    internal class DiagramToggleButton : LabelButtonUIViewEx
    {
        private string _subcaption = null;

        public string subcaption
        {
            set
            {
                this._subcaption = value;
            }
        }

        protected override void drawForegroundHandler(IGraphics g)
        {
            this.sizeAndColorTitleAndSubtitle();

            g.fillRectangle(this.drawableRect, this.calculateDisplacedBackground());
            g.drawString(this.title, 18, this.titlePoint, this.titleColor);

            // The subtitle line is skipped when subtitle is null.
            if (this.subtitle != null)
            {
                g.drawString(this.subtitle, 12, this.subtitlePoint, this.subtitleColor);
            }
        }
    }
}
