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
using ixsavo.model.design;
using ixtaro.numerics;
using ixtaro.units;
using ixsavo.view.beam;
using ixsavo.view.controls;
using ixsavo.view.design.controller;
using ixsavo.view.geometry;
using ixsavo.view.inputaccessory;
using ixsavo.view.widgets;

namespace ixsavo.view.design.shapeeditor {
    class CrossSectionEditCard : APortableView, FocusableView {

        public BeamDesignViewController designViewController {
            set { _designViewController = value; }
        }

        private BindableLabelController selectedMarker {
            set { _selectedMarker = value; }
        }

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

        private static double shapeInset {
            get { return 18; }
        }

        private theme theme {
            get {
                return base.theme;
            }
        }

        /// <summary>
        /// observed cross section
        /// </summary>
        private CrossSectionModel highLevelModel;

        int _rotation;

        int? animatedRotation;

        Binding[] modelBindings;

        Vector centroid;

        private bool _isReadOnly;

        public override void create() {
            var style = new stylesheet(color: theme.foreground, backgroundColor: theme.bg2, cornerRadius: 15);

            rotateButton = new RoundButtonUIViewEx {
                NormalStyle = style,
                icon = jalrofen.controls2.symbols.fa.rotate_right, iconColor = style.color,
            };
            addChild(rotateButton);

            labels = new Dictionary<string, CrossSectionLabelController> {
                {
                    "depth",
                    new CrossSectionLabelController { modelBinding = (highLevelModel, Binding.Depth), designViewController = _designViewController }
                },
                {
                    "width",
                    new CrossSectionLabelController { modelBinding = (highLevelModel, Binding.Width), designViewController = _designViewController }
                },
                {
                    "wallThickness",
                    new CrossSectionLabelController { modelBinding = (highLevelModel, Binding.WallThickness), designViewController = _designViewController }
                },
            };
        }

        public override void style() {
            base.style();
            Background = (
                theme.hairlineColor
            );
            foreach (var label in labels.Values) {
                label.labelViewTag = "perpendicular";
            }
        }

        public override void wireEvents() {
            rotateButton.onClick = _ => rotateShape();
        }

        public override void unwireEvents() {
            rotateButton.onClick = _ => { };
        }

        public void receiveProps(CrossSectionModel sender) {
            updateViewRasterizedPath();
            var primitive = sender;
            CrossSectionModel model;
            var bindings = sender.bindings[0];
            switch (primitive) {
                case RectangularSolidCrossSection rectangular:
                    model = rectangular;
                    break;

                case RectangularPipeCrossSection or RoundPipeCrossSection:
                    model = primitive;
                    bindings = primitive.bindings[0];
                    break;

                case RoundSolidCrossSection or TBeamCrossSection:
                    model = primitive;
                    bindings = primitive.bindings[0];
                    break;

                case IBeamCrossSection i:
                    model = i;
                    bindings = i.bindings[0];
                    break;

                case CrossSectionModel channel:
                    model = channel;
                    break;

                default:
                    UnhandledCase.f(primitive);
                    return;
            }
            this.highLevelModel = model;
            modelBindings = bindings;
            animatedRotation = (int?) (_designViewController.beamDesign?.crossSection?.reference?.rotation ?? 0);
            updateRotateButton();
            var verticals = labels.Values.ToList();
            if (_selectedMarker == null)
                _selectedMarker = verticals.First();
            relayout();
            foreach (var label in verticals) {
                label.modelBinding = (model, label.valueRef);
                label.updateModel = value => {
                    _designViewController.authorBeamDesign(_designViewController.beamDesign with {
                        crossSection = geometryOf(
                            highLevelModel.clone<CrossSectionModel>(), _rotation
                        )
                    });
                };
            }
            foreach (var label in verticals) {
                label.getCloneOfCurrentShapeModel = () => {
                    return (highLevelModel.clone<CrossSectionModel>(), animatedRotation ?? 0);
                };
            }
        }

        void updateRotateButton() {
            rotateButton.hidden = _isReadOnly;
            rotateButton.frame = new Rectangle(
                width / 2 - rotateButton.idealWidth / 2,
                height - rotateButton.idealHeight,
                rotateButton.idealWidth,
                rotateButton.idealHeight);
        }

        /// <summary>The design's geometry of the section turned by the degrees: its area and second moment about the bending axis, and its reference turned.</summary>
        geometry_model geometryOf(CrossSectionModel section, int rotation) {
            section.updateValues();
            var total = section.properties.total;
            var reference = _designViewController.beamDesign?.crossSection?.reference ?? default;
            reference.rotation = rotation;
            return new geometry_model {
                renderHint = section.renderHint,
                area = value_with_units.fromDouble(section.properties.area_props.area, AreaUnits.Meter.key),
                momentOfInertia = value_with_units.fromDouble((rotation / 90) % 2 == 0 ? total.Ix : total.Iy, InertiaUnits.Meter.key),
                reference = reference,
            };
        }

        void updateViewRasterizedPath() {
            markDirty();
            setNeedsLayout();
        }

        public override void LayoutSubviews() {
            base.LayoutSubviews();
            if (highLevelModel != null) {
                centroid = new Vector(width / 2, height / 2);
                var model = highLevelModel;
                double rotation = animatedRotation ?? _rotation;
                // To accommodate different sizes of shapes, we can calculate
                // eligible canvas size with a mocked interpolated shape. Equals
                // max values.
                if (rotation != 0) {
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
                CrossSectionRendering.autoScale(
                    width - shapeInset * 2,
                    height - shapeInset * 2,
                    model,
                    out var renderingScaleFactor,
                    out var minShapeSize,
                    out var unitsPerHorizontalPixel,
                    out var unitsPerVerticalPixel);
                drawingScale = renderingScaleFactor;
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
                        labelX = centroid.x - (model.width / 2.0) * renderingScaleFactor - labelTotalLength - separation;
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
                var entries = labels.ToList();
                var (a, b) = entries
                    .AddFirst(
                        new KeyValuePair<string, CrossSectionLabelController>(
                            "selectedMarker",
                            _selectedMarker as CrossSectionLabelController))
                    .PairWise()
                    .FirstOrDefault(pair => {
                        return pair.a.Value == pair.b.Value;
                    });
                drawingOrder = (entries
                    .SkipSelecting(a)
                    .SkipSelecting(b)
                    .Concat(a, b)
                    .Reverse()
                    .Select(kvPair => kvPair.Value)
                    .ToArray());
            }
            else {
                drawingOrder = null;
            }
        }

        /// <summary>The scale the section is drawn at (points per m), and the labels in the order they are drawn (the selected one last).</summary>
        double drawingScale;
        CrossSectionLabelController[] drawingOrder;

        public override void paint(IGraphics g) {
            base.paint(g);
            if (highLevelModel != null) {
                double rotation = animatedRotation ?? _rotation;
                foreach (var verticalController in labels.Values) {
                    var bounds = verticalController.bounds;
                    g.drawBounds(bounds);
                }
                foreach (var label in drawingOrder ?? labels.Values.ToArray()) {
                    label.draw(g);
                }
                g.translateWith(width / 2, height / 2, rotation * Math.PI / 180, () => {
                    var clonedModel = highLevelModel.clone<CrossSectionModel>();
                    var graphicsTransform = new GraphicsTransform(g, drawingScale);
                    CrossSectionRendering.draw(
                        graphicsTransform,
                        clonedModel,
                        (_selectedMarker as CrossSectionLabelController)?.handlerViewTag,
                        (a) => {
                            switch (a) {
                                case CrossSectionModel high:
                                    void assign(Binding t, double v) {
                                        foreach (var match in modelBindings.Where(b => b == t)) {
                                            match.write(high, value_with_units.fromDouble(v, t.getter(high).units));
                                        }
                                    }
                                    assign(Binding.B, Math.Max(Binding.B.getter(high).value, 0));
                                    assign(Binding.H, Math.Max(Binding.H.getter(high).value, 0));
                                    assign(Binding.WallThickness, Math.Max(Binding.WallThickness.getter(high).value, 0));
                                    assign(Binding.H2, Math.Max(Binding.H2.getter(high).value, 0));
                                    foreach (var label in labels.Values) {
                                        label.invalidate();
                                    }
                                    break;
                            }
                        },
                        singleLine: false);
                });
            }
        }

        protected override void touchesEnded(touch_args args) {
            foreach (var controller in labels.Values) {
                controller.endDraggingState();
            }
            if (labels.Values.FirstOrDefault(l => l.bounds.contains(args.location) && !_isReadOnly) is CrossSectionLabelController tapped) {
                _selectedMarker = tapped;
                presentTextInput();
            }
        }

        public void triggerClearInteractionConditionally(FocusableView excludedView) {
            if (excludedView == null) {
                foreach (var label in labels.Values) {
                    label.onLabelValueChange();
                }
                rotateButton.activated = false;
                _selectedMarker = null;
            }
            relayout();
        }

        void triggerTransition() {
            _designViewController.authorBeamDesign(_designViewController.beamDesign with {
                crossSection = geometryOf(
                    highLevelModel.clone<CrossSectionModel>(), _rotation
                ),
            });
        }

        void beamSpriteRotationAnimation(double rotationStart, double rotationTarget) {
            interpolateDoubles(rotationStart, rotationTarget, 0.2, (controller, rotation) => {
                animatedRotation = (int)rotation;
                relayout();
                if (controller != null) {
                    controller.onFinish.append(() => {
                        animatedRotation = null;
                        relayout();
                    });
                }
            });
        }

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

        void presentTextInput() {
            var scope = _designViewController.inputFocusController;
            var controller = _selectedMarker as CrossSectionLabelController;
            if (scope == null || controller == null) return;
            var center = controller.bounds;
            scope.triggerStartOrTransferNumpadMode(this, center, controller, this, () => controller.onLabelValueChange());
            controller.startBlinking();
            invalidate();
        }
    }
}
