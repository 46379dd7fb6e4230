/*
 * Draws the frame model and hosts fifteen round buttons laid out on a grid over it. Button taps go
 * to the FrameDesignViewController or its interaction controller, then restyle the buttons or
 * recompute which ones show, and request a new layout. A single touch is first offered to the
 * interaction controller, unless the view is read-only, and if it is declined it becomes a pan
 * that moves the controller's view. Button visibility follows the current selection through the
 * _update methods, which the touch-end path and external callers run. The controller and user must
 * be set before create and style, because both read them directly.
 */
using System;
using jalrofen.app;
using jalrofen.config.yaml;
using jalrofen.core;
using jalrofen.core.config;
using jalrofen.core.input.tracking;
using jalrofen.core.utilities;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.view.stock;
using jalrofen.view.widgets;
using jalrofen.vectors;
using UIKit;
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.NamingConventions;
using static frame.view.editor.view.HitMath;
using static jalrofen.core.utilities.lib;
using frame.model.file;
using frame.view.editor.controller;
using frame.view.editor.render;
using Point = jalrofen.drawing.point;
using RectangleF = jalrofen.drawing.rectangle;

#nullable enable

namespace frame.view.editor.view {
    class FrameEditor : APortableView {

        public user_context user { set => _user = value; }

        /// <summary>
        /// Supplies the theme. It can only be written from outside.
        /// </summary>
        user_context _user = null!;
        public FrameDesignViewController controller = null!;

        /// <summary>
        /// Delegates to the controller, so it is only usable once controller is set.
        /// </summary>
        FrameInteractionController interaction => controller.interaction;
        public FrameDesignViewController dataSource => controller;
        public BeamControllerRouter router = null!;

        theme theme => _user.theme;

        RoundRectangleButtonUIViewEx drawButton = null!;
        RoundRectangleButtonUIViewEx moveButton = null!;
        RoundRectangleButtonUIViewEx deleteButton = null!;
        RoundRectangleButtonUIViewEx
            hingePaintButton = null!,
            fixedPaintButton = null!,
            hingeButton = null!,
            fixedButton = null!,
            constraintX = null!,
            constraintY = null!,
            constraintRot = null!,
            toggleDrawerButton = null!,
            showShear = null!,
            showMoment = null!,
            showAxial = null!,
            toggleScale = null!;

        /// <summary>
        /// Overwritten on every LayoutSubviews with the button grid matrix. Its scaling converts
        /// grid spacing to pixels there.
        /// </summary>
        internal Matrix worldToScreen
        {
            set => _worldToScreen = value;
        }

        Matrix _worldToScreen = null!;

        /// <summary>
        /// Set through readOnly. When true, touchesBegan never offers touches to the interaction
        /// controller, so every single touch pans.
        /// </summary>
        bool _readOnly;

        /// <summary>
        /// Grid units per user unit. Button spacings and pan deltas are divided by it, so it must
        /// be non-zero.
        /// </summary>
        internal double worldIncrementUserUnits = 1.0;
        /// <summary>
        /// Decides whether the drawer button collapses or expands the tool panel. This class reads
        /// it but never sets it.
        /// </summary>
        public bool _toolPanelIsVisible;

        public bool readOnly { set => _readOnly = value; }

        /// <summary>
        /// panning runs from a touch the interaction controller declined until no touches remain.
        /// panned turns true once the finger has moved 5 points from initialPanningStart.
        /// </summary>
        bool panning;
        bool panned;
        Vector
            initialPanningStart,
            panningStart;

        /// <summary>
        /// Recomputed by _updateHingeButtonsVisibility, which makes it true whenever nothing is
        /// selected.
        /// </summary>
        public bool useHingePaint;

        /// <summary>
        /// Null means no force diagram. It is set by toggleDiagramMode and cleared by the draw and
        /// move buttons.
        /// </summary>
        diagram_mode? diagramMode;

        /// <summary>
        /// Passed to FrameRender. It is flipped by toggleScale and reset by the draw and move
        /// buttons.
        /// </summary>
        bool globalScaleDiagrams;

        /// <summary>
        /// Called by the drawer button without a null check, so both must be set before it is
        /// tapped.
        /// </summary>
        System.Action _expandToolPanel = null!;
        System.Action _collapseToolPanel = null!;

        public System.Action expandToolPanel { set => _expandToolPanel = value; }
        public System.Action collapseToolPanel { set => _collapseToolPanel = value; }

        /// <summary>
        /// True while the interaction controller owns the current touch sequence, from an accepted
        /// touchesBegan until end or cancel.
        /// </summary>
        bool interacting;

        /// <summary>
        /// Hooks each button's tap. The buttons already exist from the constructor. Pointing the
        /// interaction and its state controller back at this view needs controller set first.
        /// </summary>
        public override void create()
        {
            interaction.view = this;
            interaction.stateController.view = this;

            // After deleting, the selection-driven buttons are recomputed before the relayout.
            deleteButton.onClick += a => {
                controller.deleteSelected();
                _setButtonVisibility();
                SetNeedsLayout();
            };

            // Switches to draw mode with a synthetic tap at the origin. It drops any diagram and
            // global scaling before restyling, so the diagram buttons lose their heavy stroke as
            // well.
            drawButton.onClick += a => {
                interaction.toDrawMode(new interaction_event()
                {
                    kind = interaction_kind.tap,
                    location = new Point(0, 0),
                });
                globalScaleDiagrams = false;
                diagramMode = null;
                _styleModeButtons();
                _setButtonVisibility();
                SetNeedsLayout();
            };

            // Same steps as the draw button, but for move mode.
            moveButton.onClick += a => {
                interaction.toMoveMode(new interaction_event()
                {
                    kind = interaction_kind.tap,
                    location = new Point(0, 0),
                });
                globalScaleDiagrams = false;
                diagramMode = null;
                _styleModeButtons();
                _setButtonVisibility();
                SetNeedsLayout();
            };

            // The paint toggles change the interaction's mode and only request a layout.
            // _styleModeButtons is not called here.
            hingePaintButton.onClick += a => {
                controller.toggleHingePaintMode(interaction);
                SetNeedsLayout();
            };

            fixedPaintButton.onClick += a => {
                controller.toggleFixedPaintMode(interaction);
                SetNeedsLayout();
            };

            // Visibility is recomputed before the toggle, and the toggle runs only when at least
            // one input is selected.
            hingeButton.onClick += a => {
                _updateHingeButtonsVisibility();
                if (interaction.current.selection.selectedInputs.Count > 0) {
                    controller.toggleHinge(interaction.current.selection.selectedInputs);
                }
                SetNeedsLayout();
            };

            fixedButton.onClick += a => {
                _updateHingeButtonsVisibility();
                if (interaction.current.selection.selectedInputs.Count > 0) {
                    controller.toggleFixed(interaction.current.selection.selectedInputs);
                }
                SetNeedsLayout();
            };

            // Each constraint button recomputes the constraint buttons' visibility, then toggles
            // its own axis or rotation on the controller.
            constraintX.onClick += a => {
                _updateNodeConstraintButtonsVisibility();
                controller.toggleXVisibility();
                SetNeedsLayout();
            };

            constraintY.onClick += a => {
                _updateNodeConstraintButtonsVisibility();
                controller.toggleYVisibility();
                SetNeedsLayout();
            };

            constraintRot.onClick += a => {
                _updateNodeConstraintButtonsVisibility();
                controller.toggleRotation();
                SetNeedsLayout();
            };

            // Opens or closes the tool panel through the supplied actions, depending on
            // _toolPanelIsVisible.
            toggleDrawerButton.onClick += a => {
                if (_toolPanelIsVisible) {
                    _collapseToolPanel();
                } else {
                    _expandToolPanel();
                }
                SetNeedsLayout();
            };

            // The diagram buttons share toggleDiagramMode, so a second tap on the same one hides
            // the diagram.
            showShear.onClick += a => {
                toggleDiagramMode(diagram_mode.shear);
                SetNeedsLayout();
            };

            showMoment.onClick += a => {
                toggleDiagramMode(diagram_mode.moment);
                SetNeedsLayout();
            };

            showAxial.onClick += a => {
                toggleDiagramMode(diagram_mode.axial);
                SetNeedsLayout();
            };

            // Flips global scaling. The button's stroke reflects the new state only after the next
            // _styleModeButtons.
            toggleScale.onClick += a => {
                globalScaleDiagrams = !globalScaleDiagrams;
                SetNeedsLayout();
            };
        }

        /// <summary>
        /// Sets up every button from the theme and gives each its image centre. It then colours the
        /// mode buttons before the base styling runs.
        /// </summary>
        public override void style() {

            BackgroundColor = theme.viewBackground;
            Opaque = false;

            SetupButton(drawButton);
            SetupButton(moveButton);
            SetupButton(deleteButton);
            SetupButton(hingePaintButton);
            SetupButton(fixedPaintButton);
            SetupButton(hingeButton);
            SetupButton(fixedButton);
            SetupButton(constraintX);
            SetupButton(constraintY);
            SetupButton(constraintRot);
            // The drawer button is the only one set up with toContent false.
            SetupButton(toggleDrawerButton, toContent: false);
            SetupButton(showShear);
            SetupButton(showMoment);
            SetupButton(showAxial);
            SetupButton(toggleScale);

            drawButton.buttonImageCenter = new Point(-8, 19);
            moveButton.buttonImageCenter = new Point(9, 0);
            deleteButton.buttonImageCenter = new Point(-6, 20);
            hingePaintButton.buttonImageCenter = new Point(-8, 8);
            fixedPaintButton.buttonImageCenter = new Point(0, 10);
            hingeButton.buttonImageCenter = new Point(9, -2);
            fixedButton.buttonImageCenter = new Point(-8, 3);
            constraintX.buttonImageCenter = new Point(-10, -2);
            constraintY.buttonImageCenter = new Point(4, 11);
            constraintRot.buttonImageCenter = new Point(-10, 30);
            toggleDrawerButton.buttonImageCenter = new Point(0, 0);
            showShear.buttonImageCenter = new Point(-2, 6);
            showMoment.buttonImageCenter = new Point(-7, 13);
            showAxial.buttonImageCenter = new Point(-9, 22);
            toggleScale.buttonImageCenter = new Point(8, -6);

            _styleModeButtons();

            base.style();
        }

        /// <summary>
        /// Colours the mode buttons from the interaction's dragging mode. The pressed outline and
        /// pressed colour mark the active tool, while the plain outline and foreground mark the
        /// others.
        /// </summary>
        void _styleModeButtons() {
            bool paintingModeIsActive = interaction.current.dragging.mode is edit_mode.hingePaint or edit_mode.fixedPaint;
            var activeColor = theme.controls.themeButtons.pressed;

            // In a paint mode, draw and move both show as idle and only the matching paint button
            // is pressed.
            if (paintingModeIsActive) {
                drawButton.RoundedButtonBorderColor = theme.controls.themeButtons.outline;
                moveButton.RoundedButtonBorderColor = theme.controls.themeButtons.outline;

                drawButton.RoundedButtonBackgroundColor = theme.controls.themeButtons.foreground;
                moveButton.RoundedButtonBackgroundColor = theme.controls.themeButtons.foreground;

                switch (interaction.current.dragging.mode) {
                    case edit_mode.hingePaint:
                        hingePaintButton.RoundedButtonBorderColor = theme.controls.themeButtons.pressedOutline;
                        hingePaintButton.RoundedButtonBackgroundColor = activeColor;
                        fixedPaintButton.RoundedButtonBorderColor = theme.controls.themeButtons.outline;
                        fixedPaintButton.RoundedButtonBackgroundColor = theme.controls.themeButtons.foreground;
                        break;
                    case edit_mode.fixedPaint:
                        hingePaintButton.RoundedButtonBorderColor = theme.controls.themeButtons.outline;
                        hingePaintButton.RoundedButtonBackgroundColor = theme.controls.themeButtons.foreground;
                        fixedPaintButton.RoundedButtonBorderColor = theme.controls.themeButtons.pressedOutline;
                        fixedPaintButton.RoundedButtonBackgroundColor = activeColor;
                        break;
                    default: // case should not happen
                        break;
                }
            } else {
                // Outside paint modes, both paint buttons show as idle. Draw and move change only
                // in draw or move mode; in any other mode they keep their last colours.
                hingePaintButton.RoundedButtonBorderColor = theme.controls.themeButtons.outline;
                hingePaintButton.RoundedButtonBackgroundColor = theme.controls.themeButtons.foreground;
                fixedPaintButton.RoundedButtonBorderColor = theme.controls.themeButtons.outline;
                fixedPaintButton.RoundedButtonBackgroundColor = theme.controls.themeButtons.foreground;
                switch (interaction.current.dragging.mode) {
                    case edit_mode.draw:
                    case edit_mode.move:
                        drawButton.RoundedButtonBorderColor = interaction.current.dragging.mode == edit_mode.draw ? theme.controls.themeButtons.pressedOutline : theme.controls.themeButtons.outline;
                        moveButton.RoundedButtonBorderColor = interaction.current.dragging.mode == edit_mode.move ? theme.controls.themeButtons.pressedOutline : theme.controls.themeButtons.outline;
                        drawButton.RoundedButtonBackgroundColor = interaction.current.dragging.mode == edit_mode.draw ? activeColor : theme.controls.themeButtons.foreground;
                        moveButton.RoundedButtonBackgroundColor = interaction.current.dragging.mode == edit_mode.move ? activeColor : theme.controls.themeButtons.foreground;
                        break;
                    default: // Case where we want editor's mode buttons to defer to the sidebars visual states
                        break;
                }
            }

            // Heavy stroke on toggleScale marks that global scaling is off. Each diagram button is
            // heavy only while its own mode is shown.
            toggleScale.HeavyStrokeMode = !globalScaleDiagrams;
            showShear.HeavyStrokeMode = diagramMode == diagram_mode.shear;
            showMoment.HeavyStrokeMode = diagramMode == diagram_mode.moment;
            showAxial.HeavyStrokeMode = diagramMode == diagram_mode.axial;
        }

        public override void wireEvents() {
            base.wireEvents();
        }

        public override void unwireEvents() {
            base.unwireEvents();
        }

        /// <summary>
        /// Places every button on a grid whose unit is a spacing constant divided by
        /// worldIncrementUserUnits. With the default increment of 1, columns are 1.5 apart and rows
        /// 1.75 apart. The x centres use these units directly, while the y offsets are also
        /// multiplied by pixelsPerUserUnits. For example, the tools row sits 1.75 × 15 = 26.25
        /// times the scaling above centerY.
        /// </summary>
        public override void LayoutSubviews() {
            // the buttons sit on the button grid, not on the frame's metres (drawn through the controller's own transform)
            worldToScreen = new Matrix { a = WORLD_UNIT_Y, d = -WORLD_UNIT_Y };
            if (_worldToScreen == null) {
                return;
            }

            // The user is needed for the theme's button width.
            if (_user == null) {
                return;
            }

            // Every button is square, sized to the theme's drawing editor button width.
            double size = valueOf(theme.widgets.drawingEditorButtonWidth);
            double buttonHeight = size, buttonWidth = size;

            // The increment times the matrix scaling. Only the vertical offsets use it.
            var pixelsPerUserUnits = worldIncrementUserUnits * _worldToScreen.scaling;

            var unitsSpacing_vertical = 1.75 / worldIncrementUserUnits;
            var unitsSpacing_horizontal = 1.5 / worldIncrementUserUnits;

            double sizeY = Bounds.Height;

            // Pos Y assorted confusingly to match the 'Sketch' app
            // coordinate system (bottom = zero) with our
            // 'World' system (bottom = sizeY, or bottom = +WORLD_WINDOW_SIZE_Y
            double
                floorY = jalrofen.core.utilities.lib.POS_Y_TO_SCREEN(0.0, sizeY),
                centerY = jalrofen.core.utilities.lib.POS_Y_TO_SCREEN(floorY / 2, sizeY),
                offsetiUL_rotX = unitsSpacing_vertical * 5 * pixelsPerUserUnits,
                offsetUpper_rotXY = unitsSpacing_vertical * 7.5 * pixelsPerUserUnits,
                offsetUpperMiddle = unitsSpacing_vertical * 9.5 * pixelsPerUserUnits,
                offsetUpperCompass = unitsSpacing_vertical * 13 * pixelsPerUserUnits,
                offsetUpperTools = unitsSpacing_vertical * 15 * pixelsPerUserUnits;

            // Diagram row, left of centre. With the default increment, axial, shear, moment and
            // toggleScale sit at x -48, -42, -36 and -30.
            LayoutButtonByWorldCoordinates(
                theButton: showAxial,
                buttonWidth: buttonWidth,
                buttonHeight: buttonHeight,
                worldCenterX: unitsSpacing_horizontal * -32,
                worldCenterY: offsetUpperCompass + centerY
            );

            LayoutButtonByWorldCoordinates(
                theButton: showShear,
                buttonWidth: buttonWidth,
                buttonHeight: buttonHeight,
                worldCenterX: unitsSpacing_horizontal * -28,
                worldCenterY: offsetUpperCompass + centerY
            );

            LayoutButtonByWorldCoordinates(
                theButton: showMoment,
                buttonWidth: buttonWidth,
                buttonHeight: buttonHeight,
                worldCenterX: unitsSpacing_horizontal * -24,
                worldCenterY: offsetUpperCompass + centerY
            );

            LayoutButtonByWorldCoordinates(
                theButton: toggleScale,
                buttonWidth: buttonWidth,
                buttonHeight: buttonHeight,
                worldCenterX: unitsSpacing_horizontal * -20,
                worldCenterY: offsetUpperCompass + centerY
            );

            // Tools row, right of centre. Draw, move and delete sit at x 30, 36 and 42.
            LayoutButtonByWorldCoordinates(
                theButton: drawButton,
                buttonWidth: buttonWidth,
                buttonHeight: buttonHeight,
                worldCenterX: unitsSpacing_horizontal * 20,
                worldCenterY: offsetUpperTools + centerY
            );

            LayoutButtonByWorldCoordinates(
                theButton: moveButton,
                buttonWidth: buttonWidth,
                buttonHeight: buttonHeight,
                worldCenterX: unitsSpacing_horizontal * 24,
                worldCenterY: offsetUpperTools + centerY
            );

            LayoutButtonByWorldCoordinates(
                theButton: deleteButton,
                buttonWidth: buttonWidth,
                buttonHeight: buttonHeight,
                worldCenterX: unitsSpacing_horizontal * 28,
                worldCenterY: offsetUpperTools + centerY
            );

            // hingePaint and hinge share one spot, as do fixedPaint and fixed.
            // _updateHingeButtonsVisibility shows only one pair at a time.
            LayoutButtonByWorldCoordinates(
                theButton: hingePaintButton,
                buttonWidth: buttonWidth,
                buttonHeight: buttonHeight,
                worldCenterX: unitsSpacing_horizontal * 8,
                worldCenterY: offsetUpperMiddle + centerY
            );

            LayoutButtonByWorldCoordinates(
                theButton: fixedPaintButton,
                buttonWidth: buttonWidth,
                buttonHeight: buttonHeight,
                worldCenterX: unitsSpacing_horizontal * 12,
                worldCenterY: offsetUpperMiddle + centerY
            );

            LayoutButtonByWorldCoordinates(
                theButton: hingeButton,
                buttonWidth: buttonWidth,
                buttonHeight: buttonHeight,
                worldCenterX: unitsSpacing_horizontal * 8,
                worldCenterY: offsetUpperMiddle + centerY
            );

            LayoutButtonByWorldCoordinates(
                theButton: fixedButton,
                buttonWidth: buttonWidth,
                buttonHeight: buttonHeight,
                worldCenterX: unitsSpacing_horizontal * 12,
                worldCenterY: offsetUpperMiddle + centerY
            );

            // Constraint row, the lowest of the grid offsets. The x, y and rotation buttons sit at
            // 30, 36 and 42, matching the tools columns.
            LayoutButtonByWorldCoordinates(
                theButton: constraintX,
                buttonWidth: buttonWidth,
                buttonHeight: buttonHeight,
                worldCenterX: unitsSpacing_horizontal * 20,
                worldCenterY: offsetiUL_rotX + centerY
            );

            LayoutButtonByWorldCoordinates(
                theButton: constraintY,
                buttonWidth: buttonWidth,
                buttonHeight: buttonHeight,
                worldCenterX: unitsSpacing_horizontal * 24,
                worldCenterY: offsetiUL_rotX + centerY
            );

            LayoutButtonByWorldCoordinates(
                theButton: constraintRot,
                buttonWidth: buttonWidth,
                buttonHeight: buttonHeight,
                worldCenterX: unitsSpacing_horizontal * 28,
                worldCenterY: offsetiUL_rotX + centerY
            );

            // The drawer button sits in the hinge column, between the constraint row at 5 and the
            // hinge row at 9.5 spacing units.
            LayoutButtonByWorldCoordinates(
                theButton: toggleDrawerButton,
                buttonWidth: buttonWidth,
                buttonHeight: buttonHeight,
                worldCenterX: unitsSpacing_horizontal * 8,
                worldCenterY: offsetUpper_rotXY + centerY
            );
        }

        #region Touch Handling

        /// <summary>
        /// Multi-touch is ignored here. A single touch goes to the interaction controller unless
        /// the view is read-only; the assignment inside the condition runs only when not read-only.
        /// A declined touch starts a pan, with both origins at the touch point.
        /// </summary>
        protected override void touchesBegan(touch_args args) {
            if (args.touches.Length > 1) {
                // no multi-finger, we are zooming
                return;
            }

            if (!_readOnly && (interacting = interaction.onTouchesBegan(args))) {
                invalidate();
                return;
            }

            panning = true;
            panned = false;
            initialPanningStart = new Vector(args.touches[0]);
            panningStart = new Vector(args.touches[0]);
        }

        /// <summary>
        /// The first move beyond 5 points from the initial touch only arms the pan and resets
        /// panningStart to that point. For example, a touch at (100, 100) that moves to (103, 103)
        /// is 4.24 away and ignored. At (104, 104) it is 5.66 away, so panned turns true and the
        /// first delta is (0, 0).
        /// </summary>
        protected override void touchesMoved(touch_args args) {
            if (args.touches.Length > 1) {
                // no multi-finger, we are zooming
                return;
            }

            if (interacting) {
                interaction.onTouchesMoved(args);
                invalidate();
                return;
            }

            if (!panned) {
                if ((args.touches[0].subtract(initialPanningStart)).length < 5.0) {
                    return;
                }
                panned = true;
                panningStart = args.touches[0];  // don't pan by tap distance, as if we moved by a huge amount immediately
            }

            diagnostics.assert(panning);

            // Pans by the change since the last move, then moves the origin forward, so deltas
            // never add up twice.
            var rel = (args.touches[0].subtract(panningStart));

            panningStart = args.touches[0];

            panView((rel.x, rel.y));
        }

        /// <summary>
        /// Ending an interaction refreshes every button, since the selection may have changed, then
        /// relayouts and redraws.
        /// </summary>
        protected override void touchesEnded(touch_args args) {
            if (interacting) {
                interacting = false;
                interaction.onTouchesEnded(args);
                updateAllButtons();
                SetNeedsLayout();
                invalidate();
                return;
            }

            if (panning) {
                // don't end until all touches are up
                if (args.touches.Length > 0) {
                    return;
                }

                panning = false;
            }
        }

        /// <summary>
        /// A cancelled interaction is passed on and redrawn without refreshing the buttons.
        /// </summary>
        protected override void touchesCancelled(touch_args args) {
            if (interacting) {
                interacting = false;
                interaction.onTouchesCancelled(args);
                invalidate();
                return;
            }

            // same as end in this case
            touchesEnded(args);
        }

        #endregion // Touch Handling

        /// <summary>
        /// Draws nothing until the matrix and the controller's model exist. The model is drawn
        /// through controller.worldToScreenFor(Bounds). The result flags overlay is drawn only when
        /// flags exist and the model has at least one connection.
        /// </summary>
        public override void paint(IGraphics g) {
            if (_worldToScreen == null || controller.model == null) {
                return;
            }
            FrameRender.render(g, controller.model, controller.worldToScreenFor(Bounds), Bounds, interaction.current, controller.results, diagramMode, globalScaleDiagrams, _user);
            if (controller.resultFlags != null && controller.model.connections.Length > 0)
                OutputMessageRender.draw(g, Bounds, controller.resultFlags, _user);
        }

        /// <summary>
        /// Every button is created with the same small rectangle and added as a subview here, so
        /// create and style can use them. LayoutSubviews later gives each its real position.
        /// </summary>
        public FrameEditor() {

            drawButton = new RoundRectangleButtonUIViewEx(new RectangleF(5, 5, 10, 10));
            moveButton = new RoundRectangleButtonUIViewEx(new RectangleF(5, 5, 10, 10));
            deleteButton = new RoundRectangleButtonUIViewEx(new RectangleF(5, 5, 10, 10));
            hingePaintButton = new RoundRectangleButtonUIViewEx(new RectangleF(5, 5, 10, 10));
            fixedPaintButton = new RoundRectangleButtonUIViewEx(new RectangleF(5, 5, 10, 10));
            hingeButton = new RoundRectangleButtonUIViewEx(new RectangleF(5, 5, 10, 10));
            fixedButton = new RoundRectangleButtonUIViewEx(new RectangleF(5, 5, 10, 10));
            constraintX = new RoundRectangleButtonUIViewEx(new RectangleF(5, 5, 10, 10));
            constraintY = new RoundRectangleButtonUIViewEx(new RectangleF(5, 5, 10, 10));
            constraintRot = new RoundRectangleButtonUIViewEx(new RectangleF(5, 5, 10, 10));
            toggleDrawerButton = new RoundRectangleButtonUIViewEx(new RectangleF(5, 5, 10, 10));
            showShear = new RoundRectangleButtonUIViewEx(new RectangleF(5, 5, 10, 10));
            showMoment = new RoundRectangleButtonUIViewEx(new RectangleF(5, 5, 10, 10));
            showAxial = new RoundRectangleButtonUIViewEx(new RectangleF(5, 5, 10, 10));
            toggleScale = new RoundRectangleButtonUIViewEx(new RectangleF(5, 5, 10, 10));

            AddSubview(drawButton);
            AddSubview(moveButton);
            AddSubview(deleteButton);
            AddSubview(hingePaintButton);
            AddSubview(fixedPaintButton);
            AddSubview(hingeButton);
            AddSubview(fixedButton);
            AddSubview(constraintX);
            AddSubview(constraintY);
            AddSubview(constraintRot);
            AddSubview(toggleDrawerButton);
            AddSubview(showShear);
            AddSubview(showMoment);
            AddSubview(showAxial);
            AddSubview(toggleScale);
        }

        #region Model Updates

        /// <summary>
        /// Runs the same four visibility updates, in the same order, as _setButtonVisibility.
        /// touchesEnded and external callers use it.
        /// </summary>
        internal void updateAllButtons()
        {
            _updateDeleteButtonVisibility();
            _updateHingeButtonsVisibility();
            _updateNodeConstraintButtonsVisibility();
            _updateEditBeamButtonVisibility();
        }

        // For mutating the visibility of buttons externally -- hopefully this is temporary.
        internal void _updateDeleteButtonVisibility()
        {
            // Delete shows only while something is selected.
            deleteButton.Hidden = interaction.current.selection.selectedInputs.Count == 0;
        }

        /// <summary>
        /// With nothing selected, useHingePaint turns true and only the two paint buttons show.
        /// With one selected input, useHingePaint is false, hinge and fixed show, and the paint
        /// buttons hide.
        /// </summary>
        internal void _updateHingeButtonsVisibility()
        {
            setHingePaint(interaction.current.selection.selectedInputs.Count == 0); // with nothing selected, the hinge tools paint
            hingeButton.Hidden = interaction.current.selection.selectedInputs.Count == 0 || useHingePaint;
            fixedButton.Hidden = interaction.current.selection.selectedInputs.Count == 0 || useHingePaint;
            hingePaintButton.Hidden = !useHingePaint;
            fixedPaintButton.Hidden = !useHingePaint;
        }

        internal void _updateNodeConstraintButtonsVisibility()
        {
            // If we don't have a node constraint structure initialized yet, don't enable visibility.
            var visible = controller != null && interaction.displayNodeConstraintButtons;
            constraintX.Hidden = !visible;
            constraintY.Hidden = !visible;
            constraintRot.Hidden = !visible;
        }

        /// <summary>
        /// The drawer button shows only while something is selected.
        /// </summary>
        internal void _updateEditBeamButtonVisibility()
        {
            if (interaction.current.selection.selectedInputs.Count == 0) {
                toggleDrawerButton.Hidden = true;
            } else {
                toggleDrawerButton.Hidden = false;
            }
        }

        void _setButtonVisibility()
        {
            _updateDeleteButtonVisibility();
            _updateHingeButtonsVisibility();
            _updateNodeConstraintButtonsVisibility();
            _updateEditBeamButtonVisibility();
        }

        /// <summary>
        /// Content moves the other way in x. With an increment of 1, a drag of (10, -4) calls
        /// panX(-10) and panY(-4).
        /// </summary>
        void panView((double x, double y) vector) {
            diagnostics.assert(_user != null);

            var positionDelta = new Vector(-vector.x, +vector.y);
            controller.panX(positionDelta.x / worldIncrementUserUnits);
            controller.panY(positionDelta.y / worldIncrementUserUnits);
        }

        /// <summary>
        /// Tapping shear twice gives shear, then null. Tapping shear and then moment gives moment.
        /// </summary>
        void toggleDiagramMode(diagram_mode m) {
            if (diagramMode == m) {
                diagramMode = null;   // If we ask to show the same diagram another time, toggle it off.
            } else {  // otherwise show the requested diagram.
                diagramMode = m;
            }
        }

        void setHingePaint(bool value) {
            useHingePaint = value;
        }

        #endregion
    }
}
