/*
 * Draws text labels in a moved and rotated frame. applyRenderTransform saves the graphics state,
 * shifts the origin to the label location adjusted for vertical alignment, and rotates along the
 * text line. DrawLabel then draws the text centred on that origin and restores the state, so the
 * save and the restore come in pairs. A caller of applyRenderTransform on its own must restore the
 * state itself. The second DrawLabel unpacks a label_render_info into the first.
 * SectionStylesheetUtils gives the background colour of the current stylesheet mode.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common;
using beamer.common.render;
using beamer.model.app;
using beamer.model.db;
using beamer.model.shape;
using beamer.view.render;
using utils = jalrofen.utils;

namespace beamer.view.drawing
{
    static class EngineeringDrawing
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void adjustCenteredLabelLocation(ref double x, double labelSize, double minX, double maxX)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawLabel(IGraphics g, string str, Vector location, label_settings labelSettings,
            Vector labelSize,
            Action<IGraphics, label_settings, Vector, Vector> rightIconRenderingDelegate = null)
        {
            var horizontal = labelSettings.horizontalAlign;
            var vertical = labelSettings.verticalAlign;
            
            // Saves the graphics state; the g.restore below undoes it whether or not any text is
            // drawn.
            applyRenderTransform(g, location, labelSize, horizontal, vertical, labelSettings.textLine);
           
            if (str != null)
            {
                // The text is placed around the moved origin at (-width/2, height/2). A 40 by 10
                // string is drawn at (-20, 5).
                var strSize = g.measureText(str, labelSettings.Font);
                
                // The icon delegate draws in the same moved and rotated frame, before the text,
                // and gets default for its last vector.
                rightIconRenderingDelegate?.Invoke(g, labelSettings, labelSize, default);
            
                g.DrawText(str, labelSettings.Font,
                    new SolidBrush(labelSettings.Foreground),
                    new point(-strSize.width / 2, strSize.height / 2));
            }
            
            g.restore();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawLabel(IGraphics g, label_render_info label,
            Action<IGraphics, label_settings, Vector, Vector> rightIconRenderingDelegate = null)
        {
            // A label without text gives a null string, so only the transform and restore happen.
            // Neither the icon nor any text is drawn.
            var str = label.text?.text;
            
            var pt = label.location;
            var labelSettings = label.labelSettings;

            var size = label.totalSize;

            DrawLabel(g, str, pt, labelSettings, size, rightIconRenderingDelegate);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void applyRenderTransform(IGraphics g, Vector pt, Vector size,
            label_settings.horizontal_alignment horizontal, label_settings.vertical_alignment vertical,
            Vector textLine)
        {
            // Only top alignment flips the sign; center and bottom leave the value as it is.
            void sign(ref double val, label_settings.vertical_alignment align)
            {
                switch (align)
                {
                    case label_settings.vertical_alignment.top:
                        val = -val;
                        break;
                }
            }
            
            // Moves by half the label's absolute height: up by that amount for center and top,
            // down for bottom, and not at all for any other alignment.
            void alignment(ref double val, label_settings.vertical_alignment align)
            {

                var valAbs = Math.Abs(size.y);
                
                switch (align)
                {
                    case label_settings.vertical_alignment.center:
                        val += valAbs / 2;
                        break;
                    case label_settings.vertical_alignment.top:
                        val += valAbs / 2;
                        break;
                    case label_settings.vertical_alignment.bottom:
                        val -= valAbs / 2;
                        break;
                }
            }
            
            // The alignment shift runs before the sign flip. With y = 100 and a label height of
            // 20, center gives 110, top gives -110, and bottom gives 90.
            alignment(ref pt.y, vertical);
            sign(ref pt.y, vertical);
            
            // Saved before translate and rotate, so the matching restore in DrawLabel undoes both.
            g.save();
            
            g.translate(pt.x, pt.y);
            // A zero text line gives no rotation instead of taking the angle of a zero vector.
            g.rotate(textLine.isZero ? 0 : textLine.angle);
        }
    }
    
    static class SectionStylesheetUtils
    {
        /// <summary>
        /// The background colour at the stylesheet's current mode index, cast to color.
        /// </summary>
        public static color blendRef=>(color)SectionStylesheet.backgroundColors[SectionStylesheet.modeIndex];
    }
}
