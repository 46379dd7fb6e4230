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
            var p0 = sprite.leftLowerBound;
            var p1 = sprite.rightLowerBound;
            
            var p0AtNaD = p0.fromTo(bender.xVector, p0 + sprite.depth * bender.yVector);
            var p1AtNaD = p1.fromTo(bender.xVector, p1 + sprite.depth * bender.yVector);
            g.DrawLine(new Pen { color = Colors.black }, p0, p1);
            g.DrawLine(new Pen { color = Colors.black }, p0AtNaD, p1AtNaD);
            g.DrawLine(new Pen { color = Colors.black }, p0, p0AtNaD);
            g.DrawLine(new Pen { color = Colors.black }, p1, p1AtNaD);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void drawAxes(IGraphics g, BeamSprite sprite, SectionLayoutOptions options, Matrix T)
        {
        }
    }
}
