/*
 * Keeps one BeamInteractionController per beam of the frame model in dom.beamViews: each time
 * receiveProps gets a FrameViewModel, it creates a controller and subview for each new beam key
 * and removes those whose key has left the model. The second receiveProps overload pushes solver
 * results into controllers that already exist and then clears the design controller's dirty flag.
 * Touch moves go either to the FrameInteractionController while it drags or to the beam recorded
 * in touchesBeganBeamId, and touch ends and cancels go to that beam. The closures wired into each
 * new controller route numpad, label, cross-section and hinge-slide edits through
 * onPersistNumpadChanges or onBeamModelChanged into the design controller's beamUpdateSink. The
 * interaction setter has to run first, because controller and every subview call reach through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using frame.model.api;
using frame.model.file;
using frame.view.editor.controller;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.view;
using ixsavo.model.api;
using ixsavo.model.design;
using ixsavo.view.beam;
using ixsavo.view.beam.controller;
using ixsavo.view.controllers;
using ixsavo.view.controllers.editorMode.nodeModes;
using ixsavo.view.presenters;
using tau.model.section.widths;
using tau.view;
using static frame.pal.Palette;

namespace frame.view.editor.view
{
    /**
    This class is responsible for routing touch events to the appropriate beam
    view/controller. Part of its job is also to remove beam controllers that are no longer in
    the model
    */
    class BeamControllerRouter
    {
        /// <summary>
        /// The interaction controller whose view supplies the design controller (through
        /// dataSource) and is the parent that beam subviews are added to and removed from.
        /// </summary>
        FrameInteractionController _interaction;

        /// <summary>
        /// Read on each access, so it always follows whatever dataSource the interaction's view
        /// holds at that moment.
        /// </summary>
        FrameDesignViewController controller => _interaction.view.dataSource;
        /// <summary>
        /// Owns beamViews, keyed by beam key; receiveProps adds entries for new beams and removes
        /// them for deleted ones.
        /// </summary>
        public dom dom;

        /// <summary>
        /// Key of the beam whose controller gets single-finger moves, ends and cancels; while it is
        /// non-null, isInteracting is true and the interaction controller's drag path is bypassed.
        /// </summary>
        string touchesBeganBeamId;


        /// <summary>
        /// Written by onBeamSelectionChanged with the id it receives, including null.
        /// </summary>
        string previousFocusedBeam;

        public string selectedBeamId;



        /// <summary>
        /// Write-only; every member that reaches controller or the parent view dereferences this
        /// value.
        /// </summary>
        public FrameInteractionController interaction
        {
            set
            {
                _interaction = value;
            }
        }

        /// <summary>
        /// Pushes the flag only to controllers present in dom.beamViews right now; controllers that
        /// receiveProps creates later do not get it from here. ToList takes a snapshot of the
        /// entries before the loop.
        /// </summary>
        public bool readOnly
        {
            set
            {
                dom.beamViews.ToList().ForEach(a =>
                {

                    a.Value.interactiveReadOnlyMode = value;
                });
            }
        }

        bool hiddenByDrawingMode;

        public bool isInteracting => touchesBeganBeamId != null;

        /**
         Single finger drag. Updates the overall node position, which triggers the line views to be updated
         from the model
         */
        public void onTouchesMoved(touch_args args)
        {
            // A one-finger move during a drag that no beam has claimed goes to the interaction
            // controller; any other move goes to the claiming beam.
            if (_interaction.dragging.isDragging && args.numTouches == 1 && !isInteracting)
            {
                _interaction.onTouchesMoved(args);
            }
            else
            {
                if (touchesBeganBeamId is string id)
                {
                    // GetValueOrDefault gives null for a key that receiveProps has already
                    // removed, so the type pattern fails and the move is dropped.
                    if (dom.beamViews.GetValueOrDefault(id) is BeamInteractionController ctrl)
                    {
                        ctrl.touchesMoved(args);
                    }
                }
            }
        }


        /// <summary>
        /// Only single-finger ends are forwarded; a multi-finger end reaches no beam.
        /// </summary>
        public void onTouchesEnded(touch_args args)
        {
            // when single finger, move event was sent to relevant beam:
            if (args.numTouches == 1)
            {
                if (touchesBeganBeamId is string id)
                {
                    if (dom.beamViews.GetValueOrDefault(id) is BeamInteractionController ctrl)
                    {
                        ctrl.touchesEnded(args);
                    }
                }
            }
        }

        /// <summary>
        /// Same single-finger gate as onTouchesEnded; the beam's cancel call takes no touch
        /// arguments.
        /// </summary>
        public void onTouchesCancelled(touch_args args)
        {
            // when single finger, move event was sent to relevant beam:
            if (args.numTouches == 1)
            {
                if (touchesBeganBeamId is string id)
                {
                    if (dom.beamViews.GetValueOrDefault(id) is BeamInteractionController ctrl)
                    {
                        ctrl.touchesCancelled();
                    }
                }
            }
        }

        /// derives all views from model
        public void receiveProps(FrameViewModel _model)
        {

            // Maps each beam entry's key to its analysis model; ToDictionary throws if two entries
            // share a key, and the rest of the method relies on this lookup to decide which
            // controllers to create and which to delete.
            var beamLookup = _model.beamEntries.Select(a => new { key = a.key, model = a.analysis }).ToDictionary(a => a.key, a => a.model);

            // A named alias for this, used by the numpad and geometry closures below.
            var router = this;
            // Builds one beam controller and wires its callbacks. The key is captured, so every
            // closure keeps acting on the same beam entry for as long as the controller lives.
            ixsavo.view.beam.controller.BeamInteractionController _createBeamView(string key)
            {
                (FrameViewModel model,
                ixsavo.view.controllers.InputFocusController inputFocusController)
                conerveData(FrameViewModel _model) => (_model, controller.inputFocusController);

                var ctrl = new ixsavo.view.beam.controller.BeamInteractionController();

                // Returns an action and does not run it: when invoked, the action applies the
                // handler to the controller's current model and then runs the finally step.
                System.Action makeChange(System.Action<BeamAnalysisModel> _handler, System.Action _finally) => () =>
                {
                    // the "controller" reAnalyzes the model after
                    // we modify the section model which can affect
                    // analysis parameters
                    _handler(ctrl.model);
                    _finally();
                };

                // Numpad edits end in onPersistNumpadChanges, which commits only while the numpad
                // is first responder.
                void modifySectionModel(Action<BeamAnalysisModel> _sectionModified) => makeChange(
                _sectionModified,
                () =>
                {
                    router.onPersistNumpadChanges(key);
                }
                )();

                // Geometry edits end in onBeamModelChanged, which commits with no focus check.
                void modifySectionGeometry(Action<BeamAnalysisModel> _sectionModified) => makeChange(
                    _sectionModified,
                    () =>
                    {
                        router.onBeamModelChanged(key);
                    }
                    )();


                ctrl.invalidate();
                // Each numpad form sets the I-profile dimension. The feet-and-inches form is
                // folded into one foot value, new_feet + new_inches / 12, before conversion.
                ctrl.numpadView.onChange(_decimal: (newVal) =>
                {
                    modifySectionModel((_model) =>
                    {
                        // The unitless decimal goes through as is with pos false; the unit forms
                        // below build a value with fromDouble and pass pos true.
                        _model.section_model._setIProfileDimension(newVal, pos: false);
                    });
                }, _cm: (newVal) =>
                {
                    modifySectionModel((_model) =>
                    {
                        _model.section_model._setIProfileDimension(ixtaro.numerics.value_with_units.fromDouble(newVal, ixtaro.numerics.LengthUnits.Centimeter.key), pos: true);
                    });
                }, _in: (newVal) =>
                {
                    modifySectionModel((_model) =>
                    {
                        _model.section_model._setIProfileDimension(ixtaro.numerics.value_with_units.fromDouble(newVal, ixtaro.numerics.LengthUnits.Inch.key), pos: true);
                    });
                }, _ftIn: (new_feet, new_inches) =>
                {
                    modifySectionModel((_model) =>
                    {
                        _model.section_model._setIProfileDimension(ixtaro.numerics.value_with_units.fromDouble(new_feet + new_inches / 12, ixtaro.numerics.LengthUnits.Foot.key), pos: true);
                    });
                })
                ;


                // Installed as a callback that receives a router and a beam model; it wires the
                // label controller's value and focus handlers.
                ctrl.satelliteControllers = (_router, _beamModel) =>
                {

                    // A rename runs an empty handler, so ctrl.model is left alone. The finally
                    // step looks the beam up in the design controller's current model and sets its
                    // name; when no beam is found, the rename is dropped.
                    ctrl.labelController.onValueChanged = (vaule, id) =>
                    {

                        /**
                        we just want to modify the name in this case, and preserve
                        the rest of the model
                         */
                        void _throwawayHander(BeamAnalysisModel model)
                        {
                        }

                        var change = makeChange(
                         _throwawayHander
                         , () =>
                         {
                             var beam = this.controller.model.getBeam(_beamModel);
                             if (beam is not null)
                             {
                                 beam.name = vaule;
                             }
                         }
                    );

                        change();
                    };
                    // Focus loss and gain only toggle the label view's active flag;
                    // onBeamSelectionChanged reads that flag to keep a beam whose label is being
                    // edited focused.
                    ctrl.labelController.onFocusLost = () =>
                    {
                        ctrl.labelController.labelView._setActive(false);

                    };
                    ctrl.labelController.onFocusGained = () =>
                    {
                        ctrl.labelController.labelView._setActive(true);

                    };

                };


                // The cross-section view keeps a back-reference to this controller.
                ctrl._crossSectionView = new CrossSectionPropertyView(ctrl.crossSectionViewController) { ctrl = ctrl };
                // When cross-section editing begins, the label becomes first responder, the
                // controller redraws and the numpad keyboard is shown over the beam view.
                ctrl._crossSectionPropertyView.onBeginEditing = () =>
                {
                    (_, var focusController) = conerveData(_model);
                    focusController.setFirstResponder(ctrl.labelController, force: false);
                    ctrl.invalidate();

                    ctrl.numpadView.showKeyboard(true, ontoView: ctrl.view);
                };

                // When editing ends, the label takes the title text first, then focus returns to
                // the beam controller and the keyboard is hidden.
                ctrl._crossSectionPropertyView.onEndEditing = () =>
                {
                    (_model, var focusController) = conerveData(_model);

                    //  currently the section name is changed in the cross-section view
                    //  when the "done" button is clicked
                    ctrl.labelController.notifyOfValueChange(ctrl._crossSectionPropertyView.titleView._text);
                    focusController.setFirstResponder(ctrl, force: false);
                    ctrl.invalidate();
                    ctrl.numpadView.hideKeyboard();
                };



                // Making the numpad the input gives first responder to the beam controller itself,
                // not its label.
                ctrl.numpadView.makeInput = () =>
                {
                    (_model, var focusController) = conerveData(_model);
                    focusController.setFirstResponder(ctrl, force: false);
                    ctrl.invalidate();
                    ctrl.numpadView.showKeyboard(true, ontoView: ctrl.view);
                };

                // Resigning clears portable focus on every view, not just this beam, and then
                // hides the keyboard.
                ctrl.numpadView.resign=()=>{
                    (var _model, var focusController) = conerveData(this.controller.model);
                         focusController.clearPortableFocus();
                    ctrl.invalidate();



                    ctrl.numpadView.hideKeyboard();
                };

                // Returns false when the tap landed on the title, after title editing has started,
                // and true for a tap anywhere else on the beam.
                ctrl.onTap = _pos =>
                {
                    void focusOnBeam()
                    {
                        // beams have the lowest priority for responding to tap events,
                        // as such, if we first de-select everything, then set our focus,
                        // exactly one beam will be focused.
                        (var _model, var focusController) = conerveData(this.controller.model);
                        // The clear has to come before setFirstResponder; in the other order the
                        // beam would lose the focus it had just been given.
                        focusController.clearPortableFocus();
                        focusController.setFirstResponder(ctrl, force: false);
                        ctrl.invalidate();
                        ctrl.numpadView.showKeyboard(true, ontoView: ctrl.view);
                    }

                    focusOnBeam();

                    // if the title view is touched, then we do a
                    // 1. persist the title
                    // 2. begin editing
                    var titleRect = ctrl.labelController.labelView._dom.bounds;
                    // A hit on the title replaces the numpad keyboard shown by focusOnBeam with
                    // the label presenter's editor.
                    if (titleRect.contains(_pos))
                    {
                        ctrl.numpadView.showKeyboard(false, ontoView: ctrl.view);
                        ctrl._labelViewPresenter.beginEditing(titleRect, ctrl.labelController);
                        return false;
                    }
                    return true;
                }
                ;


                // Enters hinge slide mode only when the key still resolves to a beam in the model
                // captured by receiveProps. The mode works on the value returned by Clone rather
                // than on the model's beam.
                ctrl.startHingeSlideMode = onValid =>
                {
                    (FrameViewModel model,
                    ixsavo.view.controllers.InputFocusController _) = conerveData(_model);

                    if (model.getBeam(key) is BeamAnalysisModel _beam)
                    {
                        model.editorMode = new HingeSlideMode
                        {
                            onCancel = (mode) =>
                            {
                                // unpersistedBeamFromHingeSlideEditor holds the mode's target only
                                // from slide begin until finish or cancel. Each of the three
                                // callbacks then forwards the mode to onValid when one was given.
                                model.unpersistedBeamFromHingeSlideEditor = null;
                                // passes the current hinge values "_mode"
                                onValid?.Invoke((HingeSlideMode)mode);
                            },
                            target = _beam.Clone(),
                            onSlidingBeginupdate = (HingeSlideMode mode) =>
                            {
                                model.unpersistedBeamFromHingeSlideEditor = mode.target;
                                onValid?.Invoke(mode);
                            },
                            onSlidingFinished = (HingeSlideMode mode) =>
                            {
                                model.unpersistedBeamFromHingeSlideEditor = null;
                                onValid?.Invoke(mode);
                            }
                        };
                    }


                };



                /// puts the beam into "slide hinge" edit mode
                ctrl._onHingeEditRequested = () =>
                {
                    // Each mode reported by the slide writes its hinge positions into ctrl.model
                    // and is then committed through onBeamModelChanged.
                    ctrl.startHingeSlideMode((final) =>
                    {
                        modifySectionGeometry(model =>
                        {
                            model._updateHingePositions(final);
                        });
                    });
                };
                return ctrl;
            }


            // 1. create beam controllers added 
            foreach (var entry in beamLookup)
            {
                var id = entry.Key;
                var value = entry.Value;
                if (dom.beamViews.GetValueOrDefault(id) == null)
                {
                    var ctrl = _createBeamView(id);
                    // A midpoint temperature of zero is replaced by the default before the first
                    // view sync, so the controller never starts from zero.
                    if (value.material.midpoint_temperature == 0)
                    {
                        value.material.midpoint_temperature = Setting.DEFAULT_MIDPOINT_TEMP;
                    }
                    ctrl.setModelAndSyncView(value, value.geometric_length.Value, null);


                    // The controller is registered under its key before its view joins the
                    // interaction view.
                    dom.beamViews[id] = ctrl;
                    _interaction.view.addSubview(ctrl.view);


                    // read and act on responses from editor-mode button click events
                    ctrl._editorMode?.startListeningWhen(
                         _when: canAccessCompletedMode => ctrl._satellites.hingeEditorButton.onSelect = () =>
                         {
                             // The hinge editor button starts hinge slide mode; each mode it
                             // reports is passed to canAccessCompletedMode and the design
                             // controller is invalidated. The _do step deactivates the
                             // cross-section button.
                             ctrl.startHingeSlideMode(mode =>
                             {
                                 canAccessCompletedMode(mode);
                                 controller.invalidate();
                             });
                         },
                         _do: hingeMode =>
                         {
                             ctrl._satellites._crossSectionButton._setActive(false);
                         }
                     );
                }
            }

            // Read once, before the removal loop, and used for every removed controller.
            var inputFocusController = controller.inputFocusController;

            // 2. delete beam controllers removed
            foreach (var entry in dom.beamViews.ToList())
            {
                // The loop walks a ToList copy because dom.beamViews.Remove inside it would
                // otherwise change the dictionary while it is being enumerated.
                var id = entry.Key;

                if (beamLookup.ContainsKey(id) == false)
                {
                    // Teardown order: release first responder if this controller holds it, drop it
                    // from the focus controller, remove it from the dictionary, then remove its
                    // view.
                    var ctrl = entry.Value;
                    // if the first responder is the beamController we have to
                    // first relinquish it
                    inputFocusController.clearFirstResponderWhenResponderIs(ctrl, force: false);

                    // and then remove it
                    inputFocusController.remove(ctrl, force: false);
                    dom.beamViews.Remove(id);
                    _interaction.view.removeSubview(ctrl.view);
                }
            }
        }

        /// <summary>
        /// Takes solver output paired with flags. Results with a value update the beam controllers;
        /// null results only clear the dirty flag.
        /// </summary>
        public void receiveProps((editor_frame_results? results,
        frame_solver_output_flags flags) results)
        {
            void noteResultsChanged(editor_frame_results temp)
            {
                (var _model, var inputFocusController) = (controller.model, controller.inputFocusController);

                // Used only to catch a connection id that appears twice in results1ds; the second
                // TryAdd fails and throws.
                var beamLookup = new Dictionary<string, ixsavo.model.design.BeamAnalysisModel>();


                foreach (var result in temp.results1ds)
                {
                    var beamId = result.connectionId;
                    if (beamLookup.TryAdd(beamId, result.model) == false)
                    {
                        throw new Exception("this should not happen");
                    }

                    // Results for a connection that has no controller are skipped.
                    var ctrl = dom.beamViews.GetValueOrDefault(result.connectionId);
                    if (ctrl is not null)
                    {
                        (CrossSectionPropertyView, Vector) conerveData() => (ctrl.crossSectionPropertyView, ctrl._crossSectionPropertyView._delta());
                        var xyPosOfOriginalView = conerveData();

                        ctrl.setModelAndSyncView(result.model, result.model.geometric_length.Value, null);
                        // The chassis label and the cross-section title both show the beam name
                        // from the result.
                        ctrl.labelController.chassisLabelView._text = result.model.beam_name.value;

                        ctrl._crossSectionPropertyView.titleView._text = result.model.beam_name.value;


                        // deferring to the case when material is nil
                        // is what caused the model state of mid temp to be incorrect
                        // i.e. not 0
                        if (result.model.material.midpoint_temperature == 0)
                        {
                            result.model.material.midpoint_temperature = Setting.DEFAULT_MIDPOINT_TEMP;
                        }

                        // The saved size minus the saved delta and the saved position are written
                        // back onto the cross-section view after the sync.
                        if (ctrl.crossSectionPropertyView is not null)
                        {
                            var _delta = xyPosOfOriginalView.Item2;
                            ctrl._crossSectionPropertyView.size = xyPosOfOriginalView.Item1.size + -(_delta);

                            ctrl._crossSectionPropertyView.position = xyPosOfOriginalView.Item1.position;
                        }
                    }
                }

                // Cleared only after every result is applied; a duplicate-id exception leaves
                // dirty as it was.
                controller.dirty = false;
            }


            void noteZeroResults()
            {
                controller.dirty = false;
            }
            {
                {
                    // The type pattern fails when the results element is null, so that case goes
                    // to noteZeroResults.
                    if (results is (editor_frame_results notNil, var flags))
                    {
                        noteResultsChanged(notNil);
                    }
                    else { noteZeroResults(); }
                }
            }
        }

        /// <summary>
        /// Persists only when the key resolves to a controller whose numpad is first responder and
        /// whose model is a BeamAnalysisModel. applyBeamUpdate is tried with the model and a clone,
        /// and the commit happens only when it reports success.
        /// </summary>
        void onPersistNumpadChanges(string id)
        {
            if (dom.beamViews.GetValueOrDefault(id) is BeamInteractionController _view
            // we only want to persist numpad changes when the beam is selected
            // (this is also the gate that prevents circular change)
            && _view.numpadView.firstResponder)
            {
                if (_view.model is BeamAnalysisModel _model)
                {
                    var success = controller.beamUpdateSink.value.applyBeamUpdate(in _model, _model.Clone(), out var temp);
                    if (success)
                    {
                        controller.beamUpdateSink.value.commitBeamUpdate(in _model, _model.Clone());
                    }
                }
            }
        }

        /// <summary>
        /// Commits with no focus gate, pairing the controller's model with a clone of the design
        /// model's beam that getBeam finds for it.
        /// </summary>
        void onBeamModelChanged(string id)
        {
            if (dom.beamViews.GetValueOrDefault(id) is BeamInteractionController ctrl)
            {
                controller.beamUpdateSink.value.commitBeamUpdate(ctrl.model, controller.model.getBeam(ctrl.model).Clone());
            }
        }

        /// <summary>
        /// Sends a request, not a commit, for the controller's model.
        /// </summary>
        void onBeamModelChanging(string id)
        {
            if (dom.beamViews.GetValueOrDefault(id) is BeamInteractionController ctrl)
            {
                controller.beamUpdateSink.value.requestBeamUpdate(ctrl.model);
            }
        }

        /// <summary>
        /// Replaces selectedBeams with a one-element array when the id resolves; otherwise the
        /// selection is left untouched.
        /// </summary>
        void onBeamModelSelectionChanged(string id)
        {
            if (controller.model.getBeam(id) is BeamAnalysisModel tempBeam)
            {
                controller.model.selectedBeams = [tempBeam];
            }
        }

        void onInvalidateRequested()
        {

        }

        /// <summary>
        /// For each controller, a beam whose id differs from maybeId and whose label is inactive
        /// loses first responder; the matching beam and any beam with an active label are made
        /// first responder. With null, every beam with an inactive label loses focus. The design
        /// controller redraws afterwards.
        /// </summary>
        public void onBeamSelectionChanged(string maybeId)
        {
            previousFocusedBeam = maybeId;
            // since selection of a drawing is a mode change that affects the view, we call
            // our listeners.
            foreach ((var id, var ctrl) in this.dom.beamViews)
            {
                InputFocusController inputFocusController;
                inputFocusController = controller.inputFocusController;

                if (maybeId != id && !(ctrl.labelController.labelView._active))
                {
                    inputFocusController.clearFirstResponderWhenResponderIs(ctrl, force: false);
                    ctrl.invalidate();
                }
                else
                {
                    inputFocusController.setFirstResponder(ctrl, force: false);
                    ctrl.invalidate();
                }
            }
            controller.invalidate();
        }

        /// <summary>
        /// Passing a beam controller does nothing; any other view, null included, clears beam focus
        /// through onBeamSelectionChanged(null).
        /// </summary>
        public void clearFocus(FocusableView excludedView)
        {
            if (excludedView is not BeamInteractionController)
            {
                onBeamSelectionChanged(null);
            }
        }

        /// <summary>
        /// Resets each controller in place; the dictionary and the subviews are left as they are.
        /// </summary>
        public void reset()
        {
            foreach ((var _, var beamController) in dom.beamViews)
            {
                beamController.reset();
            }
        }
    }
}
