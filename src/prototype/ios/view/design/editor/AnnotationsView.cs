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

            this.titleView = new LabelView() { parent = this, hidden = hideTitle, wordwrap = false };
            this.descriptionView = new PortableTextView() { parent = this, hidden = hideDescription };
            this.fileLabel = new PortableLabelView() { parent = this, hidden = hideFileName, wordwrap = false };
            this.dateLabel = new PortableLabelView() { parent = this, hidden = hideFileName, wordwrap = false };
        }

        LabelView _titleView;
        LabelView titleView { [MethodImpl(MethodImplOptions.NoInlining)] set => value.serverify(ref _titleView); }

        PortableTextView _descriptionView;
        PortableTextView descriptionView { [MethodImpl(MethodImplOptions.NoInlining)] set => value.serverify(ref _descriptionView); }

        PortableLabelView _fileLabel;
        PortableLabelView fileLabel { [MethodImpl(MethodImplOptions.NoInlining)] set => value.serverify(ref _fileLabel); }

        PortableLabelView _dateLabel;
        PortableLabelView dateLabel { [MethodImpl(MethodImplOptions.NoInlining)] set => value.serverify(ref _dateLabel); }

        jalrofen.core.config.theme theme { [MethodImpl(MethodImplOptions.NoInlining)] get => jalrofen.core.config.theme.current; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void style()
        {
            base.style();

            _titleView.style();
            _titleView.backColor = theme.beam_viewer_annotations_title_backColor;
            _titleView.textColor = theme.beam_viewer_annotations_title_textColor;
            _titleView.font = theme.beam_viewer_annotations_title_font;
            _descriptionView.style();
            _descriptionView.backColor = theme.beam_viewer_annotations_descripion_backColor;
            _descriptionView.textColor = theme.beam_viewer_annotations_description_textColor;
            _descriptionView.font = theme.beam_viewer_annotations_description_font;
            _fileLabel.style();
            _fileLabel.text = _dateLabel.text = null;
            _fileLabel.backColor = theme.beam_viewer_annotations_fileName_backColor;
            _fileLabel.textColor = theme.beam_viewer_annotations_fileName_textColor;
            _fileLabel.font = theme.beam_viewer_annotations_fileName_font;
            _dateLabel.style();
            _dateLabel.backColor = theme.beam_viewer_annotations_fileName_backColor;
            _dateLabel.textColor = theme.beam_viewer_annotations_fileName_textColor;
            _dateLabel.font = theme.beam_viewer_annotations_fileName_font;
            _fileLabel.frame = frame * new double4(0, 0, 1, _fileLabel.size.h);
            _dateLabel.frame = frame * new double4(0, 0, 1, _dateLabel.size.h);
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

            _titleView.rect = _titleView.frame = frame * new double4(0, 0, 1, titleHeight);
            _descriptionView.rect = _descriptionView.frame = frame * new double4(0, titleHeight, 1, descriptionHeight);
            _fileLabel.rect = _fileLabel.frame = frame * new double4(0, titleHeight + descriptionHeight, 1, _fileLabel.frame.h);
            _dateLabel.rect = _dateLabel.frame = frame * new double4(0, titleHeight + descriptionHeight + _fileLabel.frame.h, 1, _dateLabel.frame.h);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void onUpdateViewModel()
        {
            base.onUpdateViewModel();

            if (model is PortableAnnotations ann)
            {
                if (!string.IsNullOrEmpty(ann.title))
                {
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
        double labelHeight { [MethodImpl(MethodImplOptions.NoInlining)] get => _fileLabel.frame.h; }
        double titleHeight { [MethodImpl(MethodImplOptions.NoInlining)] get => _titleView.frame.h; }
        double descriptionHeight { [MethodImpl(MethodImplOptions.NoInlining)] get => frame.h - titleHeight - labelHeight * 2 - spacing; }
        double spacing { [MethodImpl(MethodImplOptions.NoInlining)] get => theme.design_view_annotations_spacing; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void updateReadOnlyLabels()
        {
            _fileLabel.text = hideFileName ? "" : _controller.model.annotations.filename;
            _dateLabel.text = hideFileName ? "" : _controller.model.annotations.when.ToString("MMMM dd yyyy");
        }
    }
}
