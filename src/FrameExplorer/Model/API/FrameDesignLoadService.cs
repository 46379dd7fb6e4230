using Foundation;
using UIKit;
using CoreGraphics;
using jalrofen.app;
using ixtaro.macos;
using beamer.session;
using beamer.db;
using beamer.model.material;
using beamer.model.shape;
using frame.model;
using jalrofen.draw.vectors;
using SF = beamer.model.shape.ShapeInfo;
using parameter = physics.model.element.parameter;
using frame.model.viewmodel;
using jalrofen.vectors;
using physics.model.element.variables;
using beamer.common.defaults;
using jalrofen.apps;
using f2p.localapp;
using frame.model.serialized_graph;
using frame.ui;
using shared.element;
using physics.model.element;
using frame.app;
using unit.update;

namespace frame.service.api
{
    /// <summary>
    /// Loads an already-open frame file/revision into a live, renderable tree — the common ground
    /// the View controller, the single-frame pane, and probably the design-gallery all need.
    /// Deliberately narrow: it does NOT create the frame pane/drop target/summary view and does
    /// NOT load dropped designs or apply updateProperties overrides — those stay with the caller.
    /// </summary>
    static class FrameDesignLoadService
    {
        /// <summary>
        /// Resolved through Current() on every access rather than held, so each call uses whichever
        /// persistence service is current then.
        /// </summary>
        static jalrofen.apps.persistence.PersistenceService persistence => jalrofen.apps.persistence.PersistenceService.Current();

        #region Load

        #endregion
    }
}
