/*
 * Shows a list of messages as one block of text, one message to a line. receiveMessages joins the
 * list with newlines into a new view model and invalidates the view. preferredSize then asks for
 * 12 plus 24 per line of height, so two messages give 12 + 48 = 60, or zero when the message is
 * null or empty. paint draws the joined text in the theme's update-label font.
 */
using jalrofen.view;
using ixsavo.view.util;
using ixsavo.model.calculation;
using jalrofen.core.primitives;
using jalrofen.drawing;
using jalrofen.core.config;
using static jalrofen.drawing.GraphicsExtensions;

namespace ixsavo.view.design.messageview {
    class MessageView : APortableView {
        message_view_view_model? _viewModel;
        public message_view_view_model? viewModel { set => _viewModel = value; }
        theme theme => _theme;
        readonly theme _theme = theme.current;

        /// <summary>Whether there is no message to show.</summary>
        public bool isEmpty => string.IsNullOrEmpty(_viewModel?.message);

        /// <summary>Shows the messages, one a line (none: the view empties).</summary>
        public void receiveMessages(System.Collections.Generic.List<string> messages) {
            // An empty list joins to an empty string, so isEmpty turns true and the view asks for
            // no height.
            _viewModel = new message_view_view_model { message = string.Join("\n", messages) };
            invalidate();
        }

        /// <summary>A line of text for each message, none without.</summary>
        public override jalrofen.vectors.Vector preferredSize(double width, double height, IGraphics g) =>
            new jalrofen.vectors.Vector(width, isEmpty ? 0 : 12 + 24 * _viewModel.Value.message.Split('\n').Length);

        public override void paint(IGraphics g) {
            base.paint(g);
            display_label(g, this, _theme.fonts.update_label.style_text(_theme.normal.text.foreground), new label(_viewModel?.message ?? "", _theme.fonts.update_label));
        }
    }
}
