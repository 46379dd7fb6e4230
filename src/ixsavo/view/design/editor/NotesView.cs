/*
 * Edits the design's notes in a text view that fills the bounds less 12 at the top and bottom.
 * onUpdateViewModel copies controller.model.notes into the view, and each text change goes to
 * editController.handleNotesChanged. A touch anywhere on the view focuses the text field. The
 * controller must be set before either path runs.
 */
namespace ixsavo.view.design.editor
{
    using jalrofen.core.config;
    using jalrofen.drawing;
    using jalrofen.view;
    using ixsavo.controller.field_change;
    using ixsavo.view.controls;
    using ixsavo.view.design.controller;
    using font = jalrofen.drawing.Font;

    internal class NotesView : APortableView
    {
        private BeamDesignViewController _controller;
        private PortableTextView _notesTextView;

        public BeamDesignViewController controller
        {
            set
            {
                this._controller = value;
            }
        }

        private PortableTextView notesTextView
        {
            set
            {
                this._notesTextView = value;
            }
        }

        private theme theme =>
            theme.active_theme;

        private double textboxHeight => 105;

        private double vpadding => 12;

        public override void create()
        {
            this.notesTextView = new PortableTextView();
            this.addSubview(this._notesTextView);
        }

        public override void style()
        {
            this.Background = theme.active_theme.borders();

            this._notesTextView.style();
            this._notesTextView.font_size = 20;
            this._notesTextView.noteFont(font.sys(18));
            this._notesTextView.inputFont(font.sys(18));
            this._notesTextView.Background = color.clear;
            this._notesTextView.placeholder = "No notes...";
            this._notesTextView.hideExpandIcon = true;
            this._notesTextView.transparent = true;
        }

        public override void wireEvents()
        {
            this._notesTextView.wireEvents();
            this._notesTextView.TextChanged += this.onTextChanged;
        }

        public override void unwireEvents()
        {
            this._notesTextView.unwireEvents();
            this._notesTextView.TextChanged -= this.onTextChanged;
        }

        /// <summary>
        /// Lets a tap on the padding around the text still focus the text field.
        /// </summary>
        protected override void touchesEnded(touch_args args)
        {
            this._notesTextView.becomeFirstResponder();
        }

        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
            rectangle frame = this.Bounds;
            // Negative outsets shrink the frame, so bounds 105 high give a text view 81 high.
            rectangle notesFrame = frame.Outset(0, -this.vpadding, 0, -this.vpadding);
            this._notesTextView.Frame = notesFrame;
        }

        /// <summary>
        /// Pulls the stored notes into the view whenever the view model updates.
        /// </summary>
        public override void onUpdateViewModel()
        {
            this._notesTextView.text = this._controller.model.notes;
        }

        private void onTextChanged(string value)
        {
            this._controller.editController.handleNotesChanged(value);
        }
    }
}
