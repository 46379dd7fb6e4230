/*
 * Shows a stored frame design read-only by wrapping a FrameEditor with readOnly set, so every
 * single touch pans. The controller and editor are created in create unless already supplied. The
 * view stays hidden until setModel receives a frame design.
 */
using System.Collections.Concurrent;
using CoreGraphics;
using UIKit;
using jalrofen.app;
using jalrofen.core;
using jalrofen.core.config;
using jalrofen.core.ioc;
using jalrofen.core.loadable;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.view.provider;
using jalrofen.view.stock;
using jalrofen.view.widgets;
using jalrofen.vectors;
using frame.view.editor.controller;

#nullable enable

namespace frame.view.editor.view
{
    class FrameReadOnlyView : PortableGroupView
    {
        public FrameEditor frameEditor { set => _frameEditor = value; }
        public user_context userContext { set => _userContext = value; }
        public FrameDesignViewController controller { get => _controller; set => _controller = value; }

        FrameEditor _frameEditor = null!;
        user_context _userContext = null!;
        FrameDesignViewController _controller = null!;

        theme theme => _userContext.theme;

        public override void create()
        {
            _controller ??= new FrameDesignViewController { userContext = _userContext };
            _frameEditor ??= new FrameEditor { readOnly = true, controller = _controller, user = _userContext };
            AddSubview(_frameEditor);
            // Even a supplied editor is given this view's controller and user here, so both always
            // share one controller.
            _frameEditor.controller = _controller;
            _frameEditor.user = _userContext;
            hidden = true; // until it is given a frame to show
        }

        public override void style()
        {
            _frameEditor.style();
        }

        public override void LayoutSubviews()
        {
            // The editor fills the whole view.
            _frameEditor.Frame = Bounds;
        }

        /// <summary>Shows the stored frame design of the type's collection with the id.</summary>
        public void setModel(string type, string id)
        {
            createIfNeeded();
            // only a frame design has a frame to show
            if (hidden = type != ixsavo.view.app.SHEndpoints.frame_design) return;
            // Collection and id must be set before loading. The editor is then relaid out and
            // redrawn.
            _controller.collection = type;
            _controller.frameDesignId = id;
            _controller.loadStoredData();
            _frameEditor.SetNeedsLayout();
            _frameEditor.invalidate();
        }
    }
}
