/*
 * Measures and draws one editable label from its nextState. The run size kept in
 * nextState.textRunSize is the measured text plus an icon drawn by iconRenderingDelegate. draw may
 * swap the text for override or bullet text just long enough to render it, then restores the
 * original. After rendering, draw adds a cursor when nextState holds a cursor position or right
 * part width, and writes the cursor's screen boundaries and extra space into nextState, which in
 * turn sizes the region offered by maybeHitRegion.
 */
using System;
using jalrofen.drawing;
using jalrofen.vectors;
using static ixsavo.view.beam.ShowPointOnLoadWhenTouchedMixin;
using ixtaro.drawing.structuredtext;
using beamer.common.render;
using ixsavo.model.common;
using ixtaro.numerics;
using ixtaro.drawing;
using testable;
using ixsavo.model.design.data_entry_controllers;
using ixsavo.model.design.cross_section;
using ixsavo.model.design.cross_section.null_cross_section;
using ixsavo.model.design;

namespace ixsavo.view.beam {
	internal partial class Label {
		/// <summary>
		/// The state that callers lay out and this label measures and draws; the reference is set
		/// once and never replaced.
		/// </summary>
		public readonly LabelViewState nextState = new LabelViewState();
		
		public bool modelValueInvalid;
		/// <summary>
		/// When set, draw switches the font to the italic face and the cursor draws placeholders.
		/// </summary>
		public bool inputValueInvalid;

		/// <summary>
		/// When either is set, draw renders both joined with a bullet instead of the label's own
		/// text.
		/// </summary>
		public string textOverrideLeft;
		public string textOverrideRight;

		public bool cursorDisplayState = modality.show == modality.show ? true : false;

		/// <summary>
		/// Cursor width used when nextState.cursorWidth is null: the stylesheet's font size.
		/// </summary>
		private double defaultCursorWidth => nextState.Hole<LabelViewState>(0, x => x.labelRenderInfo.stylesheet.font.size);
		/// <summary>
		/// When non-zero, the next draw renders a single bullet glyph chosen by this vector's shape
		/// and then resets it to zero.
		/// </summary>
		public Vector maxRunSize = default;

		public bool isClickable = true;
		public bool isVisible = true;

        /// <summary>
        /// Draws the function icon; the default draws nothing. setRunSize passes it a square whose
        /// side is the run's height.
        /// </summary>
        public Action<IGraphics, label_settings, Vector, Vector> iconRenderingDelegate = (_, __, ___, ____) => { };

        public void measureNextState(IGraphics g) {
			setRunSize(g, nextState.labelRenderInfo.stylesheet.font, nextState.labelRenderInfo.text, false);
		}

        /// <summary>
        /// Stores the text bounds plus the icon's run size; with disableIcon the icon size is taken
        /// back out, leaving only the text bounds.
        /// </summary>
        private void setRunSize(IGraphics g, Font font, StructuredText text, bool disableIcon) {
            var textRunSize = g.stext__bounds(text).size;
			
            var renderFunctionIcon = new FunctionIconRenderer((_g, settings, pos, size) => iconRenderingDelegate(_g, settings, pos, new Vector(size.y, size.y)));
            var iconRunSize = renderFunctionIcon.run__size(g, nextState.labelRenderInfo.settings);
            Vector newRunSize = textRunSize + iconRunSize;
            if (disableIcon) {
                newRunSize -= iconRunSize;
            }
            nextState.textRunSize = newRunSize;
        }

		/// <summary>
		/// Order matters: the font change must come before rendering, and the cursor result after
		/// it, because the cursor's required space is added to the run size just measured.
		/// </summary>
		public void draw(IGraphics g) {
            var layoutA = nextState.labelRenderInfo;
            if (inputValueInvalid) {
                format(nextState.Hole<LabelViewState>(x => x.labelRenderInfo.stylesheet, x => x.fonts[fonts.italic]));
            }
            if (textOverrideLeft != null || textOverrideRight != null){ 
                var oldText = layoutA.text;
                // The override text is rendered and the original text restored afterwards, so
                // nextState keeps the model's text for later layouts.
                nextState.labelRenderInfo.text = StructuredText.bullet.concat(textOverrideLeft, textOverrideRight);
                performDiffUpdate();
                nextState.labelRenderInfo.text = oldText;
            } else if (!maxRunSize.identicalTo(Vector.zero)) {
                var oldText = nextState.labelRenderInfo.text;
                // alt_bullet is chosen when the size is about as wide as tall or wider: (10, 10)
                // gives 10.1 > 10, alt_bullet; (9, 10) gives 9.09, bullet.
                nextState.labelRenderInfo.text = maxRunSize.x * 1.01 > maxRunSize.y ? StructuredText.alt_bullet : StructuredText.bullet;
                performDiffUpdate();
                nextState.labelRenderInfo.text = oldText;
                // Reset so the bullet replaces the text for this one draw only.
                maxRunSize = Vector.zero;
            } else {
                performDiffUpdate();
            }
            // Re-measures the current text with the icon included and renders it.
            void performDiffUpdate() {
                layoutA.hitOutput = false;
                setRunSize(g, nextState.Hole<LabelViewState>(0, x => x.labelRenderInfo.settings.font), nextState.labelRenderInfo.text, disableIcon: false);
                nextState.labelRenderInfo.render(g);
            }
            var cursorPadding = new SetScreenBoundariesOnLabelResult(isClickable, default);
            double cursorWidth = nextState.cursorWidth ?? defaultCursorWidth;
            // A cursor position of -1, the default, means no cursor; rightPartWidth is checked the
            // same way, and when neither is set cursorPadding keeps the default built from
            // isClickable.
            if (nextState.cursorPosition >= 0) {
                // The stylesheet's big pen passed through CopyAsUIKeep, then thickened by 3 and
                // coloured whitesmoke.
                var mediumBlue = (Pen)nextState.Hole<LabelViewState>(0, x => x.labelRenderInfo.stylesheet.big.getPen()).CopyAsUIKeep();
                mediumBlue.thickness += 3;
                mediumBlue.color = color.whitesmoke;
                const double mediumPad = (double)3.5;
                cursorPadding = drawLabelCursor(g, layoutA, mediumBlue, cursor: new Vector(nextState.cursorPosition, -10), cursorSize: new Vector(cursorWidth, 0), precursor: null,
                    displayState: cursorDisplayState, viewHoleBevel: new Vector(-mediumPad, -mediumPad), cursorHoleBevel: new Vector(mediumPad, -mediumPad), drawPlaceHoldersForInvalidValues: inputValueInvalid);
            } else if (nextState.rightPartWidth >= 0) {
                var mediumBlue = (Pen)nextState.Hole<LabelViewState>(0, x => x.labelRenderInfo.stylesheet.big.getPen()).CopyAsUIKeep();
                mediumBlue.thickness += 3;
                mediumBlue.color = color.whitesmoke;
                const double mediumPad = (double)3.5;
                cursorPadding = drawRightLabelCursor(g, layoutA, widthAfterCursor: nextState.rightPartWidth, clickCheck: new Vector(-5, -10), cursorWidth: new Vector(cursorWidth, -10), precursor: null,
                    pen: mediumBlue);
            }
            nextState.LeftScreenBoundary = cursorPadding.LeftScreenBoundary;
            nextState.RightScreenBoundary = cursorPadding.RightScreenBoundary;
            // Grows the run size by the cursor's required space so the hit region covers the
            // cursor too.
            nextState.textRunSize += cursorPadding.RequiredSpace;
            
            void format(StylesheetOrFont s) {
				nextState.labelRenderInfo.settings.font = ((StylesheetType)s).font;
            }
        }

        /// <summary>
        /// Rooted at the origin with the run size; null when the label is not clickable.
        /// </summary>
        public rectangle? maybeHitRegion => isClickable ? new rectangle(Vector.zero, nextState.textRunSize) : default(rectangle?);

        /// <summary>
        /// Disposes the cursor toggle timer and nulls it, so a second call does nothing.
        /// </summary>
        public void clearHookedState() {
            if (CursorDisplayToggleTimer != null) {
                CursorDisplayToggleTimer.Dispose();
                CursorDisplayToggleTimer = null;
            }
        }
    }
}
