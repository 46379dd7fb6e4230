/*
 * Holds a context struct whose fields can only be written from outside, and a controller for
 * TemplateBeamView. create and initView do nothing, and the wire methods defer to the base class,
 * so appearing is the controller's only own work.
 */
using CoreGraphics;
using jalrofen.app;
using jalrofen.core;
using jalrofen.core.config;
using jalrofen.core.ioc;
using jalrofen.core.loadable;
using jalrofen.core.stock; 
using jalrofen.config.yaml;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.view.provider;
using jalrofen.view.widgets;
using P.services.user.files.local;
using jalrofen.vectors;
using jalrofen.view.stock;
using ixsavo.view.components;
using ixsavo.view.design.editor;
using ixsavo.model.design;

using frame.model.file;
using frame.view.editor.shared;
using frame.view.properties.provider;

#nullable enable

namespace frame.view.editor.view {
    public struct beam_palette_activity_context {

        public string frameCollection { set => _frameCollection = value!; }
        string _frameCollection;

        /// <summary>
        /// value! only silences nullable warnings; a null still gets stored.
        /// </summary>
        public string frameDesignId { set => _frameDesignId = value!; } // the frame design id.
        string _frameDesignId;
    }

    class TemplateBeamActivity : PortableController<TemplateBeamView> {

        public override void create()
        {
        }

        public override void initView()
        {
        }

        /// <summary>
        /// Each appearance passes the controller's user context to the view and restyles it, so the
        /// view picks up the current theme.
        /// </summary>
        public override void viewWillAppear() {
            var uctx = userContext;
            view.userContext = uctx; view.style();
        }

        public override void wireEvents() {
            base.wireEvents();
       }

        public override void unwireEvents()
        {
            base.unwireEvents();
        }
    }
}
