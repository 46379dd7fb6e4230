using beamer.common;
using beamer.common.render;
using beamer.common.transform;
using beamer.model.db;
using beamer.model.load;
using beamer.model.shape;
using beamer.model.shape.load;
using beamer.view.components;
using frame.app;
using frame.controller;
using frame.model.load;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.store.json;
using jalrofen.vectors;
using jalrofen.view;
using jalrofen.app;
using System.Runtime.CompilerServices;
using ixsavo.controller.settings;
using ixsavo.view.screen;

namespace ixsavo.view.components
{
    class ReadOnlyCrossSectionView : APortableView
    {
        #region properties
        public SectionLayoutOptions layoutOptions;
        public BeamSprite BeamSprite;
        public bool autoSetClientRectangleOnSprite { [MethodImpl(MethodImplOptions.NoInlining)]set { _autoSetClientRectangleOnSprite = value; } }
        bool _autoSetClientRectangleOnSprite = true;
        public shape_property_key? selectedColumn;

        bool latestTouchIsInsideFrame = false;
        number_display_formatting _notation = number_display_formatting.humanReadable;
        public number_display_formatting notation { [MethodImpl(MethodImplOptions.NoInlining)]set { _notation = value; } }
        jalrofen.config.LightweightUserUnitsFacade _userUnits;
        public jalrofen.config.LightweightUserUnitsFacade userUnits { [MethodImpl(MethodImplOptions.NoInlining)]set { _userUnits = value; } }

        beamer.model.crosssection.CrossSectionModel diagram;
        /// <summary>The section the view draws.</summary>
        public beamer.model.crosssection.CrossSectionModel Diagram { get => diagram; set { diagram = value; link(); uncompress(_userUnits); } }
        /// <summary>The generic section icon: an I-beam of the default dimensions.</summary>
        public beamer.model.crosssection.CrossSectionModel IconImage
        {
            get
            {
                // A new section on every read, in the view's units or the default ones when none
                // are set.
                var model = new beamer.model.crosssection.IBeamCrossSection();
                model.init(_userUnits ?? jalrofen.config.LightweightUserUnitsFacade.createDefaults());
                return model;
            }
        }

        /// <summary>The view draws only when it has data for it.</summary>
        public bool HasDataToRender;
        public bool CanBeHoveredOrPressed;
        public bool PreserveComputedAspectRatio = true;
        /// <summary>The part of the view's smaller side left around the section.</summary>
        public double InsetPercent;
        /// <summary>The section's scale in the view (1: it fills the view less the inset), and the scale it is heading for.</summary>
        public double Zoom = 1;
        public double TargetZoom = 1;
        /// <summary>A short text shown in a badge at the view's top right corner.</summary>
        public string DisplaySummary;
        public bool HasDisplaySummary => !string.IsNullOrEmpty(DisplaySummary);
        #endregion

        #region assets
        /// <summary>Gets the sprite and layout options the section is drawn with.</summary>
        public void link()
        {
            // Existing options and sprite are kept, so linking twice changes nothing; the theme's
            // colours are taken only when the sprite is first made.
            layoutOptions ??= new SectionLayoutOptions();
            BeamSprite ??= new BeamSprite
            {
                stylesheet = new SectionStylesheet
                {
                    FrontFaceFill = theme.accent.withAlpha(0.25),
                    FrontFacePen = new Pen(theme.foreground, 1),
                    axesPen = new Pen(theme.secondary_text_color, 0.5, line_style.dashed),
                },
            };
        }

        /// <summary>Lets go of the sprite and layout options (the view is reused).</summary>
        public void unlink()
        {
            BeamSprite = null;
            layoutOptions = null;
        }

        public void clear()
        {
            diagram = null;
            // The sprite is kept but loses its outlines, so paint draws nothing until the next
            // uncompress.
            if (BeamSprite != null) BeamSprite.referenceRasterizedPath = null;
            invalidate();
        }

        /// <summary>Rasterizes the section into the sprite's outlines; the units are those its labels are shown in.</summary>
        public void uncompress(jalrofen.config.LightweightUserUnitsFacade units)
        {
            // The units are kept even when there is no section to rasterize.
            _userUnits = units;
            if (diagram == null) { clear(); return; }
            // Without a sprite, before link or after unlink, nothing is rasterized.
            if (BeamSprite == null) return;
            BeamSprite.referenceRasterizedPath = beamer.model.crosssection.raster.CrossSectionRaster.of(diagram).getPath(diagram, beamer.crosssection.RasterQuality.drawing_high);
            // The centroid comes from the rasterized outlines, not from the section's own model.
            BeamSprite.centroid = beamer.crosssection.ShapePropertiesCalculator.properties(
                System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(BeamSprite.referenceRasterizedPath, p => p.path))).centroid;
            invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void paint(IGraphics g)
        {
            // Both are needed: the flag and rasterized outlines.
            if (!HasDataToRender || BeamSprite?.referenceRasterizedPath == null) return;
            if (_autoSetClientRectangleOnSprite)
            {
                // Zoom scales the client rectangle about the centre: on a width of 200, a zoom of
                // 0.5 insets 50 on each side, leaving 100. Above 1 the inset turns negative and
                // the rectangle outgrows the bounds.
                var zoomed = bounds.inset(bounds.width * (1 - Zoom) / 2, bounds.height * (1 - Zoom) / 2);
                layoutOptions.clientRectangle = zoomed;
                layoutOptions.insetScale = InsetPercent;
            }
            // The sprite is laid out again on each paint, before drawing, so it follows the latest
            // rectangle.
            beamer.view.render.SectionRenderingService.instance.transformer.layout(BeamSprite, layoutOptions);
            beamer.view.render.SectionRenderingService.instance.drawer.drawSection(g, BeamSprite, layoutOptions);
        }

        /// <summary>Draws the display summary in a badge at the top right corner.</summary>
        protected void drawResultCountBadge(IGraphics g, bool visible)
        {
            if (!visible) return;
            var font = new Font(Font.Default.name, 11);
            var size = g.string__size(DisplaySummary, font);
            // The badge sits 10 in from the right edge and 2 from the top, 8 wider and 4 taller
            // than the text: text of 30 by 14 in a width of 200 gives x 160, width 38, height 18.
            var badge = new rectangle(bounds.right - size.x - 10, 2, size.x + 8, size.y + 4);
            // A radius of half the height rounds the ends into a pill.
            g.fill_round_rectangle(badge, badge.height / 2, theme.accent);
            // The text is placed 4 in from the badge's left and 2 up from its bottom.
            g.drawText(DisplaySummary, font, new SolidBrush(theme.accent_text_color), new point(badge.x + 4, badge.bottom - 2));
        }

        #endregion
    }

}
