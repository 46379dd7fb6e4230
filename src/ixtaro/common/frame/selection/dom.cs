using System;
using System.Linq;
using frame.model.file;
using jalrofen.drawing;
using jalrofen.vectors;

namespace ixtaro.frame.selection
{
    /// <summary>What the frame's model holds at places on the editor (world coordinates, metres).</summary>
    static class dom
    {
        /// <summary>The beam joining the nodes at a and b, if the frame has one, with the box it takes (its ends' box,
        /// grown by a hundredth of its length so that its axis runs inside it).</summary>
        public static existing_beam? existingBeamBetween(FrameViewModel model, Vector a, Vector b)
        {
            bool at(string nodeId, Vector p) => (global::frame.view.editor.render.RenderUtils.worldPt(model.nodeDict[nodeId].position) - p).length < 1e-9;
            var connection = model.connections.FirstOrDefault(c => (at(c.start, a) && at(c.end, b)) || (at(c.start, b) && at(c.end, a)));
            if (connection == null) return null;
            var grow = (b - a).length / 100;
            return new existing_beam(connection, new rectangle(Math.Min(a.x, b.x) - grow, Math.Min(a.y, b.y) - grow, Math.Abs(b.x - a.x) + 2 * grow, Math.Abs(b.y - a.y) + 2 * grow));
        }
    }

    record existing_beam(frame_connection connection, rectangle rect);
}
