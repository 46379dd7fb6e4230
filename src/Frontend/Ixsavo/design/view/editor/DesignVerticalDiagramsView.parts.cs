using System;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.view;
using ixsavo.view.design.controller;

namespace ixsavo.view.design.editor {
    /// <summary>The cross-section card's parts (misc row, diagram, autoscale control) and touch helpers.</summary>
    partial class DesignVerticalDiagramsView {
        readonly DiagramMiscView designDiagramMisc = new DiagramMiscView();
        readonly DiagramPlotView diagram = new DiagramPlotView();
        readonly APortableView autoscaleControl = new APortableView();

        /// <summary>Whether the card is short (under 500 points), where its labels and diagram are drawn smaller.</summary>
        bool isSmHeight => height < 500;

        /// <summary>
        /// Scales only the height and keeps the origin and width; k = 0.8 turns a 100-point row
        /// into 80.
        /// </summary>
        void scaleLabels(float k) => designDiagramMisc.frame = designDiagramMisc.frame.withHeight(designDiagramMisc.frame.height * k);
        void scaleDiagram(float k) => diagram.frame = diagram.frame.withHeight(diagram.frame.height * k);

        object lastLabelController => controller_.selectedMarker;
        static bool objectEquals(object a, object b) => Equals(a, b);

        /// <summary>
        /// A touch inside the diagram's frame is kept from the default handling, so the diagram
        /// gets it alone.
        /// </summary>
        bool preventsDefault(touch_args args) => diagram.frame.contains(args.location);
        /// <summary>
        /// Kept relative to the diagram's origin, so it still fits if the frame moves; a touch at
        /// (150, 220) on a frame at (100, 200) is kept as (50, 20).
        /// </summary>
        void raycast_held(touch_args args) => diagram.raycast_hold = args.location - (Vector)diagram.frame.origin;

        void custom_release(string kind) {
            // Cleared before the update, so the repaint draws no hold circle.
            diagram.raycast_hold = null;
            onUpdateViewModel();
        }

        void paintActiveInteractableOverlay(IGraphics g) {
            if (diagram.raycast_hold is Vector p) g.stroke_circle(diagram.frame.origin + p, 12, theme.accent);
        }

        /// <summary>Draws in the diagram's frame until disposed.</summary>
        IDisposable pan() {
            // The flag stays set until the returned object is disposed.
            save = true;
            return new restore_on_dispose(() => save = false);
        }
        bool save;
        sealed record restore_on_dispose(Action restore) : IDisposable { public void Dispose() => restore(); }

        /// <summary>The diagram's area in the view's coordinates.</summary>
        rectangle contentRectInViewSpace() => diagram.frame;

        /// <summary>An area of the section (its own units) mapped onto the diagram's frame.</summary>
        rectangle ofArea(rectangle world) {
            var frame = diagram.frame;
            var w = Math.Abs(world.width);
            var h = Math.Abs(world.height);
            // Only whether the area has extent matters: a zero width or height maps to 0, any
            // other to the full frame side.
            return new rectangle(frame.x, frame.y, w > 0 ? frame.width : 0, h > 0 ? frame.height : 0);
        }

        void somethingClicked(IPortableView sender) {
            var locks = designDiagramMisc.diagram_checklocks;
            // Autoscale is always the opposite of the lock.
            locks.isLocked = !locks.isLocked;
            diagram.autoscale = !locks.isLocked;
            invalidate();
        }

        void pointOnDiagramLine(IPortableView sender) => controller_.onClearSelectionConditionally();

        static void iff<T>(T value, Action<T> action) where T : class {
            if (value != null) action(value);
        }
    }
}

namespace ixsavo.view.design.editor
{
    /// <summary>The diagrams a design has besides its beam's: its section's (vertical) ones, where it has a section.</summary>
    static class generic_design_diagrams_model
    {
        /// <summary>
        /// Null when the design is missing, is not a setup model, or has no cross-section.
        /// </summary>
        public static DesignVerticalDiagramsView maybeVerticalDiagrams(jalrofen.view.optional<ixsavo.model.design.BeamAnalysisModel>? design) =>
            (design?.get() as ixsavo.model.design.IBeamSetupModel)?.crossSection != null ? new DesignVerticalDiagramsView() : null;
    }
}
