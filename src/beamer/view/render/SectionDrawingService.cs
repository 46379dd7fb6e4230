/*
 * Draws a beam section with the world transform that SectionLayoutService.layout stores in the
 * options, so layout must run first. Every outline of the sprite's rasterized path is turned into
 * transformed segments. All the segments are stroked and filled together as one PathPolygon in the
 * sprite's stylesheet. When the sprite asks for axes, horizontal and vertical lines are then drawn
 * through the transformed centroid across the whole client rectangle.
 */
using System.Runtime.CompilerServices;
using beamer.common.render;
using jalrofen.data;
using jalrofen.drawing;
using jalrofen.vectors;

namespace beamer.view.render
{
    class SectionDrawingService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void drawBeamAsALine(IGraphics g, BeamSprite sprite, SectionLayoutOptions options, QuadRenderer bender)
        {
            // Draws a quad of four black lines. Each far corner is the point on the line through
            // its near corner along xVector nearest that corner shifted by depth along yVector.
            var p0 = sprite.leftLowerBound;
            var p1 = sprite.rightLowerBound;
            
            var p0AtNaD = p0.fromTo(bender.xVector, p0 + sprite.depth * bender.yVector);
            var p1AtNaD = p1.fromTo(bender.xVector, p1 + sprite.depth * bender.yVector);
            g.DrawLine(new Pen { color = Colors.black }, p0, p1);
            g.DrawLine(new Pen { color = Colors.black }, p0AtNaD, p1AtNaD);
            g.DrawLine(new Pen { color = Colors.black }, p0, p0AtNaD);
            g.DrawLine(new Pen { color = Colors.black }, p1, p1AtNaD);
        }

        /// <summary>Draws the sprite's section in the options' world transform: each outline filled and stroked in the sprite's stylesheet, then its axes.</summary>
        public void drawSection(IGraphics g, BeamSprite sprite, SectionLayoutOptions options)
        {
            var T = options.worldTransform;
            // The modulo wraps the last point back to the first, so a four-point outline gives
            // four segments, the last being (p3, p0). A path that already repeats its first point
            // adds one zero-length segment.
            var segments = new System.Collections.Generic.List<(point, point)>();
            foreach (var outline in sprite.referenceRasterizedPath)
                for (var i = 0; i < outline.path.Length; i++)
                    segments.Add((T.apply(outline.path[i]), T.apply(outline.path[(i + 1) % outline.path.Length])));
            // All outlines share a single path, fill and pen, so holes are drawn with the same
            // style as outlines. A null stylesheet gives a default pen and a clear fill.
            PolygonPipeline.drawPolygon(new PathPolygon
            {
                path = new path(segments),
                fill = sprite.stylesheet?.FrontFaceFill,
                pen = sprite.stylesheet?.FrontFacePen,
            }, g, drawWallEdges: true);
            if (sprite.drawAxes) drawAxes(g, sprite, options, T);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void drawAxes(IGraphics g, BeamSprite sprite, SectionLayoutOptions options, Matrix T)
        {
            // The centroid goes through the same transform as the outlines, so the axes cross at
            // the drawn section's centroid.
            var centroid = T.apply(sprite.centroid);
            var pen = sprite.stylesheet?.axesPen ?? new Pen { color = Colors.black };
            var r = options.clientRectangle;
            g.DrawLine(pen, new point(r.left, centroid.y), new point(r.right, centroid.y));
            g.DrawLine(pen, new point(centroid.x, r.top), new point(centroid.x, r.bottom));
        }
    }
}
