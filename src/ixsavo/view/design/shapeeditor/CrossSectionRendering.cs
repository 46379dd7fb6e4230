using System;
using System.Linq;
using beamer.common.render;
using beamer.model.crosssection;
using beamer.model.crosssection.binding;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.vectors;

namespace ixsavo.view.geometry
{
    /// <summary>A section drawn to scale: the scale that fits it in a space, and its outline drawn about the origin.</summary>
    static class CrossSectionRendering
    {
        /// <summary>The scale (points per m) that fits the section in the width and height, the section's size (m) and the m a point stands for.</summary>
        public static void autoScale(double width, double height, CrossSectionModel model, out double renderingScaleFactor, out Vector minShapeSize,
            out double unitsPerHorizontalPixel, out double unitsPerVerticalPixel)
        {
            minShapeSize = new Vector(Math.Max(model.width, 1e-9), Math.Max(model.height, 1e-9));
            renderingScaleFactor = Math.Max(0, Math.Min(width / minShapeSize.x, height / minShapeSize.y));
            unitsPerHorizontalPixel = unitsPerVerticalPixel = renderingScaleFactor > 0 ? 1 / renderingScaleFactor : 0;
        }

        /// <summary>
        /// Draws the section centred on the origin at the transform's scale; a section with a negative dimension is handed to
        /// onInvalidDimensions first (to be set right).
        /// </summary>
        public static void draw(GraphicsTransform transform, CrossSectionModel model, string selectedTag, Action<object> onInvalidDimensions, bool singleLine)
        {
            if (model.bindings[0].Any(b => b.getter(model).value < 0)) onInvalidDimensions(model);
            var size = new Vector(model.width, model.height) * transform.scale;
            var sprite = new BeamSprite {
                referenceRasterizedPath = beamer.model.crosssection.raster.CrossSectionRaster.of(model).getPath(model, beamer.crosssection.RasterQuality.drawing_high),
                stylesheet = new SectionStylesheet { FrontFaceFill = theme.current.accent.withAlpha(0.25), FrontFacePen = new Pen(theme.current.foreground, singleLine ? 1 : 1.5) },
            };
            var options = new SectionLayoutOptions { clientRectangle = new rectangle(size * -0.5, size) };
            beamer.view.render.SectionRenderingService.instance.transformer.layout(sprite, options);
            beamer.view.render.SectionRenderingService.instance.drawer.drawSection(transform.g, sprite, options);
        }
    }
}
