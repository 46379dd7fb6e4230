/*
 * Shows a design's annotations as a stack of four labels: a title, a wrapping description, and a
 * file name line with a date line under it. create builds the labels, style applies theme colours
 * and fonts and gives the two bottom labels a one-line height, LayoutSubviews stacks the labels
 * top to bottom, and onUpdateViewModel copies text from the controller's model annotations. The
 * controller must be assigned before create, because the hide flags read there go through the
 * controller's model. style must run before LayoutSubviews, because layout reuses the heights that
 * style gave the file and date labels.
 */
using System.Runtime.CompilerServices;

using ixtaro.system.async;
using UIKit;
using CoreGraphics;

using jalrofen.core.config;
using jalrofen.portableUI;
using jalrofen.view;
using jalrofen.vectors;
using jalrofen.drawing;
using jalrofen.shapes;

using ixsavo.view.accessories;
using ixsavo.view.design.icons;
using ixsavo.view.design.controller;
using ixsavo.model.design.annotations;


namespace ixsavo.view.design.editor
{
    class AnnotationsView
        : APortableView
    {
        BeamDesignViewController _controller;
        public BeamDesignViewController controller { [MethodImpl(MethodImplOptions.NoInlining)] set => _controller = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void create()
        {
            base.create();

            // Visibility is read from the model's hide flags once, here; no other method in this
            // class sets hidden again.
            this.titleView = new PortableLabelView() { parent = this, hidden = hideTitle, wordwrap = false };
            // Only the description wraps; the title, file and date labels stay on a single line.
            this.descriptionView = new PortableLabelView() { parent = this, hidden = hideDescription, wordwrap = true, lines = 0 };
            this.fileLabel = new PortableLabelView() { parent = this, hidden = hideFileName, wordwrap = false };
            // The date label uses the file name's hide flag, so the two read-only lines show or
            // hide together.
            this.dateLabel = new PortableLabelView() { parent = this, hidden = hideFileName, wordwrap = false };
        }

        PortableLabelView _titleView;
        PortableLabelView titleView { [MethodImpl(MethodImplOptions.NoInlining)] set => _titleView = value; }

        PortableLabelView _descriptionView;
        PortableLabelView descriptionView { [MethodImpl(MethodImplOptions.NoInlining)] set => _descriptionView = value; }

        PortableLabelView _fileLabel;
        PortableLabelView fileLabel { [MethodImpl(MethodImplOptions.NoInlining)] set => _fileLabel = value; }

        PortableLabelView _dateLabel;
        PortableLabelView dateLabel { [MethodImpl(MethodImplOptions.NoInlining)] set => _dateLabel = value; }

        /// <summary>
        /// Read on every access, so each style pass uses whatever theme is current at that moment.
        /// </summary>
        jalrofen.core.config.theme theme { [MethodImpl(MethodImplOptions.NoInlining)] get => jalrofen.core.config.theme.current; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void style()
        {
            base.style();

            _titleView.style();
            _titleView.Background = theme.beam_viewer_annotations_title_backColor;
            _titleView.textColor = theme.beam_viewer_annotations_title_textColor;
            _titleView.font = theme.beam_viewer_annotations_title_font;
            _descriptionView.style();
            _descriptionView.Background = theme.beam_viewer_annotations_descripion_backColor;
            _descriptionView.textColor = theme.beam_viewer_annotations_description_textColor;
            _descriptionView.font = theme.beam_viewer_annotations_description_font;
            _fileLabel.style();
            // Both read-only labels are cleared here, and updateReadOnlyLabels fills them again on
            // the next model update.
            _fileLabel.text = _dateLabel.text = null;
            _fileLabel.Background = theme.beam_viewer_annotations_fileName_backColor;
            _fileLabel.textColor = theme.beam_viewer_annotations_fileName_textColor;
            _fileLabel.font = theme.beam_viewer_annotations_fileName_font;
            _dateLabel.style();
            _dateLabel.Background = theme.beam_viewer_annotations_fileName_backColor;
            _dateLabel.textColor = theme.beam_viewer_annotations_fileName_textColor;
            _dateLabel.font = theme.beam_viewer_annotations_fileName_font;
            // The height is one line of the label's font, measured from the text "M";
            // LayoutSubviews keeps this height and only moves the label.
            _fileLabel.frame = new rectangle(0, 0, frame.width, Font.measureStringToSize("M", _fileLabel.font).y);
            _dateLabel.frame = new rectangle(0, 0, frame.width, Font.measureStringToSize("M", _dateLabel.font).y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void wireEvents()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void unwireEvents()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void touchesEnded(touch_args args)
        {
            base.touchesEnded(args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LayoutSubviews()
        {
            base.LayoutSubviews();

            // The title must be sized first, because descriptionHeight reads titleHeight and the
            // next three frames depend on it. Its height is one and a half lines of the title
            // font.
            _titleView.frame = new rectangle(0, 0, frame.width, Font.measureStringToSize("M", _titleView.font).y * 1.5);
            // Worked example: a frame 200 tall, a 30-point title, 15-point read-only labels and a
            // spacing of 10 give a description 200 - 30 - 30 - 10 = 130 tall, starting at y 30.
            _descriptionView.frame = new rectangle(0, titleHeight, frame.width, descriptionHeight);
            _fileLabel.frame = new rectangle(0, titleHeight + descriptionHeight, frame.width, _fileLabel.frame.height);
            // Continuing the example, the file label sits at y 160 and the date label at y 175,
            // ending at 190 and leaving the spacing empty at the bottom.
            _dateLabel.frame = new rectangle(0, titleHeight + descriptionHeight + _fileLabel.frame.height, frame.width, _dateLabel.frame.height);
        }

        /// <summary>As tall as a title line and a half, two description lines, the file and date lines and the spacing.</summary>
        public override Vector preferredSize(double width, double height, IGraphics g) =>
            new Vector(width, 1.5 * Font.measureStringToSize("M", theme.beam_viewer_annotations_title_font).y + 2 * Font.measureStringToSize("M", theme.beam_viewer_annotations_description_font).y
                + 2 * Font.measureStringToSize("M", theme.beam_viewer_annotations_fileName_font).y + spacing);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void onUpdateViewModel()
        {
            base.onUpdateViewModel();

            // If annotations is not a PortableAnnotations, the title and description keep their
            // previous text, but the read-only labels below are still refreshed.
            if (_controller.model.annotations is PortableAnnotations ann)
            {
                if (!string.IsNullOrEmpty(ann.title))
                {
                    // Model text gets a trailing asterisk; an empty or null value shows a
                    // placeholder without one instead.
                    _titleView.text = ann.title + "*";
                }
                else
                {
                    _titleView.text = "Edit title here...";
                }
                if (!string.IsNullOrEmpty(ann.description))
                {
                    _descriptionView.text = ann.description + "*";
                }
                else
                {
                    _descriptionView.text = "Edit description here...";
                }
            }

            updateReadOnlyLabels();
        }

        string title { [MethodImpl(MethodImplOptions.NoInlining)] get => _controller.model.annotations.title; }
        string description { [MethodImpl(MethodImplOptions.NoInlining)] get => _controller.model.annotations.description; }
        bool hideTitle { [MethodImpl(MethodImplOptions.NoInlining)] get => _controller.model.annotations.hideTitle; }
        bool hideDescription { [MethodImpl(MethodImplOptions.NoInlining)] get => _controller.model.annotations.hideDescription; }
        bool hideFileName { [MethodImpl(MethodImplOptions.NoInlining)] get => _controller.model.annotations.hideFileName; }
        double labelHeight { [MethodImpl(MethodImplOptions.NoInlining)] get => _fileLabel.frame.height; }
        double titleHeight { [MethodImpl(MethodImplOptions.NoInlining)] get => _titleView.frame.height; }
        /// <summary>
        /// This is the height left after the title, the two read-only labels and the spacing; it
        /// goes negative when the frame is shorter than those parts.
        /// </summary>
        double descriptionHeight { [MethodImpl(MethodImplOptions.NoInlining)] get => frame.height - titleHeight - labelHeight * 2 - spacing; }
        double spacing { [MethodImpl(MethodImplOptions.NoInlining)] get => theme.design_view_annotations_spacing; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void updateReadOnlyLabels()
        {
            // When the file name is hidden, both labels get an empty string instead of keeping
            // their old text.
            _fileLabel.text = hideFileName ? "" : _controller.model.annotations.filename;
            // The pattern gives the full month name, a two-digit day and a four-digit year, with
            // month names from the current culture.
            _dateLabel.text = hideFileName ? "" : _controller.model.annotations.when.ToString("MMMM dd yyyy");
        }
    }
}
