/*
 * Holds one shared constant, the hit threshold distance of 11.0, which FrameEditor imports through
 * using static.
 */
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.core.input.tracking;
using jalrofen.core;
using jalrofen.view.component;
using static jalrofen.core.PointLine;
using frame.model.file;

#nullable enable

namespace frame.view.editor.view {
    static class HitMath
    {
        public const double hitThresholdDistance = 11.0;
    }
}
