/*
 * Embeds the beam design editor for one member of a frame inside the frame's tool panel. The frame
 * collection and model arrive through one receiveProps overload and the member id through the
 * other. applyProps then pushes the user context into the design controller, looks the member up
 * in the frame model and resumes the design controller on that member's beam. When no id is held,
 * or the lookup fails, the id is cleared, the expand button is hidden and the analysis and
 * template plots stay visible. Tapping the expand button calls the handler set through
 * onExpandBeamEdit.
 */
using System;
using System.Collections.Concurrent;
using CoreGraphics;
using UIKit;
using jalrofen.core;
using jalrofen.core.ioc;
using jalrofen.core.loadable;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.view.widgets;
using jalrofen.vectors;
using jalrofen.view.stock;
using ixsavo.view.design.editor;
using ixsavo.model.design;
using ixsavo.view.controllers;
using ixsavo.view.components;
using Newtonsoft.Json;
using static frame.view.editor.view.ErrorMsg;
using static jalrofen.core.utilities.lib;
using frame.model.file;
using Point = jalrofen.drawing.point;
using RectangleF = jalrofen.drawing.rectangle;

#nullable enable

namespace frame.view.editor.view
{
    class EmbeddedBeamDesignView : DesignView {
        /// <summary>
        /// Replaced through panelTopToolbar. LayoutSubviews places the expand button only while
        /// this is non-null.
        /// </summary>
        SimpleNavigationTopToolbar _panelTopToolbar = new SimpleNavigationTopToolbar()
            .withBackButtonText("Back")
            .withRightButtonText("done");
        LabelButtonUIViewEx expandButton;

        string? frameCollection;
        FrameViewModel? frameModel;
        string? maybeBeamId;
        string? lastBeamDesignRevision;

        public SimpleNavigationTopToolbar panelTopToolbar { set => _panelTopToolbar = value; }

        /// <summary>
        /// Write-only switch: true shows the expand button and hides both plots, and false does the
        /// reverse.
        /// </summary>
        bool isDisplayingDesign {
            set {
                expandButton.Hidden = !value;
                designController.analysisPlot.Hidden = value;
                designController.templatePlot.Hidden = value;
            }
        }

        public EmbeddedBeamDesignView(InputFocusController inputFocusController) : base (inputFocusController: inputFocusController!)
        {
            expandButton = new LabelButtonUIViewEx(new RectangleF(5, 5, 10, 10));
        }

        public override void create()
        {
            base.create();
            AddSubviews(expandButton);
            // Invokes through ?. so a tap before onExpandBeamEdit is set does nothing.
            expandButton.onClick += a => _onExpandBeamEdit?.Invoke();
        }

        public override void style()
        {
            // The bar height is cast to int before the integer division, so a height of 45.6
            // becomes 45 and then 22.
            defaultTopPadding = ((int)valueOf(theme.widgets.topBarHeight)) / 2;
            base.style();
            SetupButton(expandButton);

            expandButton.buttonImageCenter = new Point(-1, 1);

            // Keeps the button and plots in step with whether a beam id is held, the same way
            // applyProps does.
            isDisplayingDesign = maybeBeamId != null;
        }

        public override void wireEvents()
        {
            base.wireEvents();
        }

        public override void unwireEvents()
        {
            base.unwireEvents();
        }

        public override void LayoutSubviews()
        {
            base.LayoutSubviews();

            if (_panelTopToolbar == null) {
                return;
            }

            // A fixed 30 by 30 button centred at world x 35, y 0.
            LayoutButtonByWorldCoordinates(
                theButton: expandButton,
                buttonWidth: 30,
                buttonHeight: 30,
                worldCenterX: 35,
                worldCenterY: 0.0
            );
        }

#region Interface methods

        bool _applyingProps;
        System.Action _onExpandBeamEdit = null!;

        public System.Action onExpandBeamEdit { set => _onExpandBeamEdit = value; }

        /// <summary>
        /// Both values are asserted non-null. applyProps dereferences frameModel, so this must be
        /// called before the first applyProps that has a beam id.
        /// </summary>
        public void receiveProps(string frameCollection, FrameViewModel frameModel)
        {
            diagnostics.assert(frameCollection != null);
            diagnostics.assert(frameModel != null);

            this.frameCollection = frameCollection;
            this.frameModel = frameModel;
        }
        /// <summary>
        /// A null id means no member is selected. applyProps then shows the plots and stops.
        /// </summary>
        public void receiveProps(string maybeBeamId)
        {
            this.maybeBeamId = maybeBeamId;
        }

        /// <summary>
        /// Rebuilds the view from the stored props. The body is wrapped in a thunk so it can run
        /// either under a trace or directly.
        /// </summary>
        public void applyProps(bool force = false)
        {
            System.Action thunk = () => {
                var uctx = userContext;
                designController.userContext = uctx; designController.applyStyles();

                isDisplayingDesign = maybeBeamId != null;

                if (maybeBeamId == null) {
                    return;
                }

                // The finally resets _applyingProps on every exit, including the early returns.
                try {
                    frame_connection frameMember = default;
                    FrameViewModel.cycleSetter setter = null!;

                    // A single pass whose break skips the setter lookup once the member is
                    // missing. The setter is only checked for null.
                    do {
                        (frameMember, _) = frameModel!.memberWith(id: maybeBeamId);

                        if (frameMember == null) {

                            // shouldn't happen unless frame has an error of some kind
                            diagnostics.debug($"applyProps(force: {force}): Shouldn't happen -- beamId cannot be matched in 'beam_property_cycles'");

                            maybeBeamId = null; // not critical but let's keep state with a corresponding value
                            setter = null!;
                            break;
                        }

                        (setter, _) = frameModel!.settersForCycleWith(id: frameMember.id!);
                        
                        if (setter == null) {

                            // shouldn't happen unless frame has an error of some kind
                            diagnostics.debug($"applyProps(force: {force}): Shouldn't happen -- beamId cannot be matched to a setter for 'beam_property_cycles'");

                            maybeBeamId = null; // not critical but let's keep state with a corresponding value
                        }
                     } while (false);

                    // we were not able to load properly
                    if (maybeBeamId == null) {
                        // Reached when either lookup cleared the id.
                        isDisplayingDesign = false;

                        // Runs only when the analysis plot's CompositeTag is a DesignTag. Its
                        // analysis is disabled, the plot's analysis is cleared and both result
                        // displays are redrawn.
                        if (designController.analysisPlot is { CompositeTag: DesignTag tag }) {
                            tag.baseDesign.analysis!.modality = analysis_modality.disabled;
                            // leave other fields since we can still display the template by itself.
                            designController.analysisPlot.analysis = default;
                            displayResultsZoomed(onCompletion: null);
                            displayResultsExtended(onCompletion: null);
                        }

                        return;
                    }

                    // Resumes on the beam fetched by the member's id, passing the collection and
                    // model again as a pair.
                    designController.resume(frameCollection!, frameModel!.getBeam(frameMember.id!)!, (frameCollection!, frameModel!));
                } finally {
                    _applyingProps = false;
                }
            };

            // With tracing on, the thunk is handed to Tracing.trace under "beam_view_props".
            // Otherwise it runs directly.
            if (Tracing.config.tracing) {
                Tracing.trace("beam_view_props", thunk);
            } else {
                thunk();
            }
        }

#endregion
    }

}
