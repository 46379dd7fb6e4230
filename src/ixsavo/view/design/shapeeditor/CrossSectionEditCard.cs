/*
 * A card that draws the beam's cross-section scaled to fit, with a rotate button and three
 * dimension labels (depth, width, wall thickness). `receiveProps` reads the shape from the sender,
 * converts it to a `CrossSectionModel`, picks the bindings for its kind, and wires each label to
 * author a new design through the controller. `LayoutSubviews` works out the scale and places the
 * labels for each quarter turn. `paint` draws the shape turned about the card's centre and the
 * labels over it. A tap on a label opens a text input for that dimension, and the rotate button
 * turns the shape 90 degrees with an animation and authors the new orientation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using beamer.model.crosssection;
using beamer.model.crosssection.binding;
using beamer.model.crosssections.logic;
using beamer.model.materials;
using jalrofen.app;
using jalrofen.app.scope;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.core.vectors.ops;
using jalrofen.drawing;
using jalrofen.drawing.skia;
using jalrofen.extensions;
using jalrofen.utils;
using jalrofen.vectors;
using jalrofen.view;
using ixtaro.numerics;
using ixtaro.units;
using ixsavo.view.beam;
using ixsavo.view.controls;
using ixsavo.view.design.controller;
using ixsavo.view.geometry;
using ixsavo.view.inputaccessory;
using ixsavo.view.widgets;
using jalrofen.controls2;
using Primitive = beamer.model.crosssection.CrossSectionModel;
using Rectangular = beamer.model.crosssection.RectangularSolidCrossSection;
using Tubular = beamer.model.crosssection.RectangularPipeCrossSection;
using Symmetric = beamer.model.crosssection.RoundPipeCrossSection;
using I = beamer.model.crosssection.IBeamCrossSection;
using Channel = beamer.model.crosssection.CChannelCrossSection;

namespace ixsavo.view.design.shapeeditor {
    class CrossSectionEditCard : APortableView, FocusableView {

        public BeamDesignViewController designViewController {
            set { _designViewController = value; }
        }

        private BindableLabelController selectedMarker {
            set { _selectedMarker = value; }
        }

        /// <summary>
        /// Acts only on a change. It walks `labels`, so it needs `create` to have run. Read-only
        /// also hides the rotate button.
        /// </summary>
        public bool isReadOnly {
            set {
                if (_isReadOnly != value) {
                    _isReadOnly = value;
                    foreach (var label in labels.Values) {
                        label.isReadOnly = value;
                    }
                    updateRotateButton();
                }
            }
        }

        BeamDesignViewController _designViewController;

        RoundButtonUIViewEx rotateButton;

        Dictionary<string, CrossSectionLabelController> labels;
        private BindableLabelController _selectedMarker;

        /// <summary>
        /// An 18-point margin on each side, so the shape is fitted into width − 36 by height − 36.
        /// </summary>
        private static double shapeInset {
            get { return 18; }
        }

        private theme theme {
            get {
                return theme.current;
            }
        }

        /// <summary>
        /// observed cross section
        /// </summary>
        private CrossSectionModel highLevelModel;

        /// <summary>
        /// The committed turn (0, 90, 180 or 270). `animatedRotation` is the angle being shown
        /// while it is set; null falls back to `_rotation` in `paint` and to 0 in layout.
        /// </summary>
        int _rotation;

        int? animatedRotation;

        /// <summary>
        /// The bindings `paint` writes the drawn dimensions back through. `receiveProps` picks them
        /// by shape kind.
        /// </summary>
        Binding[] modelBindings;

        Vector centroid;

        private bool _isReadOnly;

        /// <summary>
        /// The order labels are drawn in. It is empty when there is no shape.
        /// </summary>
        CrossSectionLabelController[] labelOrder = new CrossSectionLabelController[0];

        double renderingScale;

        /// <summary>
        /// The labels are keyed by `nameof` so `LayoutSubviews` can find them by
        /// `nameof(model.depth)` and so on. They capture `highLevelModel` and
        /// `_designViewController` as they are now; `receiveProps` rebinds the model later.
        /// </summary>
        public override void create() {
            var style = new stylesheet(theme.accent, theme.bg2, cornerRadius: 22);

            rotateButton = new RoundButtonUIViewEx {
                NormalStyle = style,
                icon = symbols.fa.rotate_right,
            };
            addChild(rotateButton);

            labels = new Dictionary<string, CrossSectionLabelController> {
                {
                    nameof(CrossSectionModel.depth),
                    new CrossSectionLabelController { modelBinding = (highLevelModel, Binding.Depth), designViewController = _designViewController }
                },
                {
                    nameof(CrossSectionModel.width),
                    new CrossSectionLabelController { modelBinding = (highLevelModel, Binding.Width), designViewController = _designViewController }
                },
                {
                    nameof(CrossSectionModel.wallThickness),
                    new CrossSectionLabelController { modelBinding = (highLevelModel, Binding.WallThickness), designViewController = _designViewController }
                },
            };
        }

        public override void style() {
            base.style();
            style(
                backgroundColor: theme.hairlineColor
            );
            foreach (var label in labels.Values) {
                label.labelViewTag = "perpendicular";
            }
        }

        void style(color backgroundColor) => Background = backgroundColor;

        public override void wireEvents() {
            rotateButton.onClick = _ => rotateShape();
        }

        /// <summary>
        /// The click is set to a no-op rather than null.
        /// </summary>
        public override void unwireEvents() {
            rotateButton.onClick = _ => { };
        }

        /// <summary>
        /// Rectangular and channel shapes use `NoTransform`; rectangular pipe, round pipe and
        /// I-beam use `SymmetricTransform`. Any other shape goes to `UnhandledCase` and returns,
        /// keeping the previous model.
        /// </summary>
        public void receiveProps(IPortableView sender) {
            updateViewRasterizedPath();
            var primitive = sender.va().firstOrDefault<Primitive>();
            CrossSectionModel model;
            var bindings = Binding.NoTransform;
            switch (primitive) {
                case Rectangular rectangular:
                    model = rectangular.toCrossSectionModel();
                    break;

                case Tubular tubular:
                    model = tubular.toCrossSectionModel();
                    bindings = Binding.SymmetricTransform;
                    break;

                case Symmetric symmetric:
                    model = symmetric.toCrossSectionModel();
                    bindings = Binding.SymmetricTransform;
                    break;

                case I i:
                    model = i.toCrossSectionModel();
                    bindings = Binding.SymmetricTransform;
                    break;

                case Channel channel:
                    model = channel.toCrossSectionModel();
                    break;

                default:
                    UnhandledCase.f(primitive);
                    return;
            }
            this.highLevelModel = model;
            modelBindings = bindings;
            // The shown angle starts at the design's orientation, or 0 if it has none.
            animatedRotation = (int?) (_designViewController.beamDesign.orientation ?? 0);
            updateRotateButton();
            var verticals = labels.Values.ToList();
            // With nothing selected, the first label becomes the selected marker.
            if (_selectedMarker == null)
                _selectedMarker = verticals.First();
            layoutSubviews();
            foreach (var label in verticals) {
                // Each label is rebound to the new model. An edit authors a design whose floor
                // carries a clone of the card's model rather than the card's own instance.
                label.modelBinding = (model, label.binding);
                label.updateModel = value => {
                    _designViewController.authorBeamDesign(_designViewController.beamDesign with {
                        floor = _designViewController.beamDesign.floor with {
                            crossSection = highLevelModel.clone<CrossSectionModel>()
                        }
                    });
                };
            }
            foreach (var label in verticals) {
                // A typed value is written into a clone of the shape, together with the current
                // shown angle, so the label can map the dimension through the turn.
                label.getCloneOfCurrentShapeModel = () => {
                    return (highLevelModel.clone<CrossSectionModel>(), animatedRotation ?? 0);
                };
            }
        }

        /// <summary>The card is tall enough to draw a section with its labels, and takes no room without one.</summary>
        public override Vector preferredSize(double width, double height, IGraphics g) => new Vector(width, highLevelModel == null ? 0 : 320);

        /// <summary>
        /// Centres the button along the card's bottom edge. For a width of 300 and an ideal width
        /// of 44, x = 128.
        /// </summary>
        void updateRotateButton() {
            rotateButton.hidden = _isReadOnly;
            rotateButton.frame = new Rectangle(
                width / 2 - rotateButton.idealWidth / 2,
                height - rotateButton.idealHeight,
                rotateButton.idealWidth,
                rotateButton.idealHeight);
        }

        /// <summary>
        /// Marks both paint and layout dirty.
        /// </summary>
        void updateViewRasterizedPath() {
            markDirty();
            dirtyLayout();
        }

        public override void LayoutSubviews() {
            base.LayoutSubviews();
            if (highLevelModel != null) {
                centroid = new Vector(width / 2, height / 2);
                var model = highLevelModel;
                double rotation = animatedRotation ?? 0;
                // To accommodate different sizes of shapes, we can calculate
                // eligible canvas size with a mocked interpolated shape. Equals
                // max values.
                if (rotation != 0) {
                    // Sorts the dimensions of a copy so height ≥ depth and width ≥ height. For
                    // example, height 2, depth 5, width 3 becomes height 5, depth 2, then height
                    // 3, width 5. The real model is untouched.
                    var mockedModel = model.clone<CrossSectionModel>();
                    if (mockedModel.height < mockedModel.depth) {
                        double temp = mockedModel.height;
                        mockedModel.height = mockedModel.depth;
                        mockedModel.depth = temp;
                    }
                    if (mockedModel.width < mockedModel.height) {
                        double temp = mockedModel.height;
                        mockedModel.height = mockedModel.width;
                        mockedModel.width = temp;
                    }
                    model = mockedModel;
                }
                // Fits the shape into the inset area, giving the scale, the smallest shape size,
                // and the units per pixel across and down.
                CrossSectionRendering.autoScale(
                    width - shapeInset * 2,
                    height - shapeInset * 2,
                    model,
                    out var renderingScaleFactor,
                    out var minShapeSize,
                    out var unitsPerHorizontalPixel,
                    out var unitsPerVerticalPixel);
                // At 90 and 270 degrees the axes swap, so the horizontal scale takes the vertical
                // one; 0 and 180 keep both. Any other angle goes to `UnhandledCase`.
                switch (rotation) {
                    case 0:
                        break;
                    case 90:
                        unitsPerHorizontalPixel = unitsPerVerticalPixel;
                        break;
                    case 180:
                        break;
                    case 270:
                        unitsPerHorizontalPixel = unitsPerVerticalPixel;
                        break;
                    default:
                        UnhandledCase.f(rotation);
                        break;
                }
                foreach (var verticalController in labels.Values) {
                    verticalController.renderingScaleFactor = renderingScaleFactor;
                    verticalController.unitsPerHorizontalPixel = unitsPerHorizontalPixel;
                    verticalController.unitsPerVerticalPixel = unitsPerVerticalPixel;
                }
                // Each label is 200 points long and sits 36 points from the shape.
                double labelTotalLength = 200;
                double separation = 36;
                double labelX, labelY;
                foreach (var verticalController in labels.Values) {
                    verticalController.updateLabelLength(labelTotalLength);
                    verticalController.invalidate();
                }
                switch (rotation) {
                    case 0:
                        foreach (var label in labels.Values) {
                            label.setHandlerModelStart(centroid);
                        }
                        // At 0 degrees the labels sit left of the shape. For a centroid x of 300,
                        // model width 0.1, and scale 400: 300 − 20 − 200 − 36 gives a label x of
                        // 44.
                        labelX = centroid.x - (model.width / 2.0) * renderingScaleFactor - labelTotalLength - separation;
                        // Depth goes half the smallest shape height below the centre and width the
                        // same distance above. Wall thickness goes at the shape's bottom edge, 9
                        // points left of centre.
                        labelY = centroid.y + renderingScaleFactor * (minShapeSize.y / 2);
                        labels[nameof(model.depth)].setHandlerStart(new Vector(labelX, labelY));
                        labels[nameof(model.depth)].isVertical = true;
                        labelY = centroid.y - renderingScaleFactor * (minShapeSize.y / 2);
                        labels[nameof(model.width)].setHandlerStart(new Vector(labelX, labelY));
                        labels[nameof(model.width)].isVertical = true;
                        labelY = centroid.y + model.height / 2 * renderingScaleFactor;
                        labels[nameof(model.wallThickness)].setHandlerStart(new Vector(centroid.x - shapeInset / 2, labelY));
                        labels[nameof(model.wallThickness)].isVertical = false;
                        break;
                    case 90:
                        // At 90 degrees the side labels swap places: width goes below and depth
                        // above, spaced by the model's height.
                        labelX = centroid.x - (model.width / 2.0) * renderingScaleFactor - labelTotalLength - separation;
                        labelY = centroid.y + renderingScaleFactor * (model.height / 2.0);
                        labels[nameof(model.width)].setHandlerStart(new Vector(labelX, labelY));
                        labels[nameof(model.width)].isVertical = true;
                        labelY = centroid.y - renderingScaleFactor * (model.height / 2.0);
                        labels[nameof(model.depth)].setHandlerStart(new Vector(labelX, labelY));
                        labels[nameof(model.depth)].isVertical = true;
                        labelY = centroid.y + model.height / 2 * renderingScaleFactor;
                        labels[nameof(model.wallThickness)].setHandlerStart(new Vector(centroid.x - shapeInset / 2, labelY));
                        labels[nameof(model.wallThickness)].isVertical = false;
                        break;
                    case 180:
                        // At 180 degrees the side labels move to the right of the shape. The
                        // wall-thickness label drops a further 16 points.
                        labelX = centroid.x + (model.width / 2.0) * renderingScaleFactor + separation;
                        labelY = centroid.y + renderingScaleFactor * (minShapeSize.y / 2);
                        labels[nameof(model.depth)].setHandlerStart(new Vector(labelX, labelY));
                        labels[nameof(model.depth)].isVertical = true;
                        labelY = centroid.y - renderingScaleFactor * (minShapeSize.y / 2);
                        labels[nameof(model.width)].setHandlerStart(new Vector(labelX, labelY));
                        labels[nameof(model.width)].isVertical = true;
                        foreach (var label in labels.Values) {
                            label.setHandlerModelStart(centroid);
                        }
                        labelY = centroid.y + model.height / 2 * renderingScaleFactor;
                        labels[nameof(model.wallThickness)].setHandlerStart(new Vector(centroid.x - shapeInset / 2, labelY + 16));
                        labels[nameof(model.wallThickness)].isVertical = false;
                        break;
                    case 270:
                        // At 270 degrees the shape's depth and width take the roles of width and
                        // height for placing the labels, which sit to its right.
                        labelY = centroid.y + model.depth / 2 * renderingScaleFactor;
                        labels[nameof(model.wallThickness)].setHandlerStart(new Vector(centroid.x - shapeInset / 2, labelY));
                        labels[nameof(model.wallThickness)].isVertical = false;
                        labelX = centroid.x + (model.depth / 2.0) * renderingScaleFactor + separation;
                        labelY = centroid.y + renderingScaleFactor * (model.width / 2.0);
                        labels[nameof(model.width)].setHandlerStart(new Vector(labelX, labelY));
                        labels[nameof(model.width)].isVertical = true;
                        labelY = centroid.y - renderingScaleFactor * (model.width / 2.0);
                        labels[nameof(model.depth)].setHandlerStart(new Vector(labelX, labelY));
                        labels[nameof(model.depth)].isVertical = true;
                        break;
                    default:
                        UnhandledCase.f(rotation);
                        break;
                }
                // the selected marker drawn last, over the others
                labelOrder = labels.Values.OrderBy(label => label == _selectedMarker).ToArray();
                renderingScale = renderingScaleFactor;
            }
            else {
                // With no shape there are no labels to draw.
                labelOrder = new CrossSectionLabelController[0];
            }
        }

        /// <summary>
        /// Draws the label boxes, then the shape (from a clone), turned about the card's centre by
        /// the shown angle, or the committed one when no animation runs. The drawing callback
        /// writes the drawn B, H, B2 and H2 back through each matching binding, clamped at zero (−3
        /// becomes 0), and then refreshes the labels.
        /// </summary>
        public override void paint(IGraphics g) {
            base.paint(g);
            if (highLevelModel != null) {
                double rotation = animatedRotation ?? _rotation;
                foreach (var verticalController in labels.Values) {
                    var bounds = verticalController.bounds;
                    g.drawBounds(bounds);
                }
                g.translateWith(width / 2, height / 2, rotation, () => {
                    var clonedModel = highLevelModel.clone<CrossSectionModel>();
                    var graphicsTransform = new GraphicsTransform(g) { scale = renderingScale };
                    CrossSectionRendering.draw(
                        graphicsTransform,
                        clonedModel,
                        (_selectedMarker as CrossSectionLabelController)?.handlerViewTag,
                        (a) => {
                            switch (a) {
                                case CrossSectionModel high:
                                    void assign(CrossSectionModel.FieldType t, double v) {
                                        foreach (var match in modelBindings.Where(b => b.field == t)) {
                                            match.setter(high, v);
                                        }
                                    }
                                    assign(CrossSectionModel.FieldType.B, Math.Max(high.b, 0));
                                    assign(CrossSectionModel.FieldType.H, Math.Max(high.h, 0));
                                    assign(CrossSectionModel.FieldType.B2, Math.Max(high.b2, 0));
                                    assign(CrossSectionModel.FieldType.H2, Math.Max(high.h2, 0));
                                    foreach (var label in labels.Values) {
                                        label.invalidate();
                                    }
                                    break;
                            }
                        },
                        singleLine: false);
                }, graphics: g);
                // the labels over the shape, the selected one last
                foreach (var label in labelOrder) {
                    label.render(g, theme.foreground);
                }
            }
        }

        /// <summary>
        /// Every label first drops its drag state. Only a tap inside an editable label's box, while
        /// a shape is shown, selects it and opens the input.
        /// </summary>
        protected override void touchesEnded(touch_args args) {
            foreach (var controller in labels.Values) {
                controller.endDraggingState();
            }
            // a tap on a label edits its dimension on the numpad
            var tapped = labels.Values.FirstOrDefault(label => !label.isReadOnly && highLevelModel != null && label.bounds.contains(args.location));
            if (tapped != null) {
                _selectedMarker = tapped;
                presentTextInput();
            }
        }

        /// <summary>
        /// A null `excludedView` clears everything: labels stop editing, the rotate button is
        /// deselected, and the selection is dropped. Layout runs in every case.
        /// </summary>
        public void triggerClearInteractionConditionally(FocusableView excludedView) {
            if (excludedView == null) {
                foreach (var label in labels.Values) {
                    label.onLabelValueChange();
                }
                rotateButton.clearSelected();
                _selectedMarker = null;
            }
            layoutSubviews();
        }

        /// <summary>
        /// Authors the design with a clone of the shape and the committed turn as its orientation.
        /// </summary>
        void triggerTransition() {
            _designViewController.authorBeamDesign(_designViewController.beamDesign with {
                floor = _designViewController.beamDesign.floor with {
                    crossSection = highLevelModel.clone<CrossSectionModel>()
                },
                orientation = _rotation
            });
        }

        /// <summary>
        /// Steps the shown angle from start to target over 0.2, relaying out on each step. On
        /// finish `animatedRotation` goes back to null, so the committed `_rotation` is used.
        /// </summary>
        void beamSpriteRotationAnimation(double rotationStart, double rotationTarget) {
            interpolateDoubles(rotationStart, rotationTarget, 0.2, (controller, rotation) => {
                animatedRotation = (int)rotation;
                layoutSubviews();
                if (controller != null) {
                    controller.onFinish.append(() => {
                        animatedRotation = null;
                        layoutSubviews();
                    });
                }
            });
        }

        /// <summary>
        /// A turn that starts mid-animation begins from the shown angle, normalised into 0–359. For
        /// example, −90 becomes 270, the target is 360, and `_rotation` becomes 0. Labels refresh
        /// and the new orientation is authored at once, while the animation still runs.
        /// </summary>
        void rotateShape() {
            int rotationStart;
            if (animatedRotation != null) {
                rotationStart = (int)animatedRotation % 360;
                if (rotationStart < 0)
                    rotationStart += 360;
                animatedRotation = null;
            } else {
                rotationStart = _rotation;
            }
            var rotationTarget = rotationStart + 90;
            beamSpriteRotationAnimation(rotationStart, rotationTarget);
            _rotation = rotationTarget % 360;
            foreach (var label in labels.Values) {
                label.invalidate();
            }
            triggerTransition();
        }

        /// <summary>
        /// Walks the labels in order. The given label is undimmed and every editable label after it
        /// is dimmed; those before it are left as they are.
        /// </summary>
        void dimLabelsAfter(IPortableView a) {
            var beginReplacement = false;
            foreach (var child in labels.Values) {
                if (beginReplacement) {
                    if (child.canDim) {
                        child.performSwapPlaceholderAnimation(true);
                    }
                } else if (child == a) {
                    if (child.canDim) {
                        child.performSwapPlaceholderAnimation(false);
                    }
                    beginReplacement = true;
                }
            }
        }

        /// <summary>
        /// Needs a selected marker, which `touchesEnded` sets just before. The input controller is
        /// added to this card, moved to the marker's origin, given a full-screen frame and an empty
        /// starting text.
        /// </summary>
        void presentTextInput() {
            var scope = new ViewSwappingScope {
                blurDirection = ViewSwappingScope.BlurDirection.Lighten
            };
            _designViewController.presentModalScopeWithController(scope, out var control);
            var controller = new TextInputModalController();
            addChild(controller);
            var center = PointConverter.ConvertPointInView(_selectedMarker, new CoordinatePoint(0, new CoordinatePoint(0)), controller);
            controller.moveToWithoutAnimation(center.point, 0);
            controller.frame = new Rectangle(0, 0, Screen.width, Screen.height);
            controller.showTextField();
            controller.initialTextFieldString = "";
            // Parsing uses the invariant culture, so "1.5" is read but "1,5" is not. Text that
            // does not parse leaves the shape unchanged.
            controller.onTextfieldChanged = (text) => {
                // the dimension typed, in the units its label shows
                if (double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var typed))
                    _selectedMarker.writeToModel(typed, typed, _selectedMarker.MarkerValue.units);
            };
        }
    }
}
