using beamer.common.render;
using beamer.model.crosssection;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.vectors;

namespace beamer.model.crosssections.logic
{
    /// <summary>How a section fits a canvas and draws in it (the section editor's).</summary>
    static class CrossSectionRendering
    {
        /// <summary>The scale (points a metre) at which the section's box fits width by height, the box's size in m, and the
        /// metres a point across and down.</summary>
        public static void autoScale(double width, double height, CrossSectionModel model, out double renderingScaleFactor, out Vector minShapeSize,
            out double unitsPerHorizontalPixel, out double unitsPerVerticalPixel)
        {
            var box = model.SectionOverviewFrame;
            renderingScaleFactor = System.Math.Min(width / System.Math.Max(box.width, 1e-12), height / System.Math.Max(box.height, 1e-12));
            minShapeSize = box.size;
            unitsPerHorizontalPixel = unitsPerVerticalPixel = 1 / renderingScaleFactor;
        }

        /// <summary>Draws the section about the transform's origin at its scale (the marker of the tag first), then hands the section on.</summary>
        public static void draw(ixsavo.view.geometry.GraphicsTransform transform, CrossSectionModel model, string markerTag, System.Action<object> drawn, bool singleLine)
        {
            var box = model.SectionOverviewFrame;
            var size = System.Math.Max(box.width, box.height) * transform.scale;
            draw(transform.g, model, new rectangle(-size / 2, -size / 2, size, size), 0, theme.current);
            drawn?.Invoke(model);
        }

        /// <summary>Draws the section fitted in the area, turned clockwise by the degrees, in the theme's colours.</summary>
        public static void draw(IGraphics g, CrossSectionModel model, rectangle area, int degreesClockwise, theme theme)
        {
            var path = beamer.model.crosssection.raster.CrossSectionRaster.of(model).getPath(model, beamer.crosssection.RasterQuality.drawing_high);
            var sprite = new BeamSprite
            {
                referenceRasterizedPath = path,
                degreesClockwise = degreesClockwise,
                stylesheet = new SectionStylesheet { FrontFaceFill = theme.accent.withAlpha(0.25), FrontFacePen = new Pen(theme.foreground, 1) },
            };
            var options = new SectionLayoutOptions { clientRectangle = area };
            beamer.view.render.SectionRenderingService.instance.transformer.layout(sprite, options);
            beamer.view.render.SectionRenderingService.instance.drawer.drawSection(g, sprite, options);
        }
    }
}
