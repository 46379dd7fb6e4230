using beamer.model.crosssection;
using beamer.model.crosssection.binding;
using jalrofen.drawing;
using jalrofen.utils;
using jalrofen.vectors;
using ixtaro.numerics;
using ixsavo.view.beam;
using ixsavo.view.design.controller;
using ixsavo.view.geometry;
using ixsavo.view.inputaccessory;
using ixsavo.view.widgets;
using System;
using System.Linq;
using ixsavo.view.numpad;

namespace ixsavo.view.design.shapeeditor {
    class CrossSectionLabelController : BindableLabelController {
        private Action<value_with_units> _updateModel;

        private Action _onInvalidate;

        private BeamDesignViewController _designViewController;

        /// <summary>The dimension the label shows and edits (a binding of the section), the section, and how its value is read.</summary>
        public Binding valueRef { get; private set; }
        CrossSectionModel _model;
        Func<value_with_units> valueReceive;
        /// <summary>The value last typed, waiting to be written to the section.</summary>
        value_with_units? maybeModification;
        /// <summary>What a drag let go of, or along a straight line, writes (the last value through the label).</summary>
        Action<value_with_units> youLetGoTrigger, straightLineTrigger;
        Func<Func<value_with_units?>, (Func<value_with_units?> value1, Action<Binding, Func<value_with_units?>, value_with_units> assign)> assignScopedCrossSectionGetter;

        /// <summary>Writes the value to the section through the binding when it differs from the section's.</summary>
        void assignChangeIfDifferent(CrossSectionModel model, value_with_units value) {
            var current = valueRef.getter(model);
            if (current.value != value.convertTo(current.units.nameId == null ? value.units : current.units).value) valueRef.write(model, value);
        }

        /// <summary>Puts the mixin around what the label's invalidation does.</summary>
        void assignMixIn(Func<Action, Action> mixin) => _onInvalidate = mixin(_onInvalidate ?? (() => { }));

        public (CrossSectionModel model, Binding binding) modelBinding {
            set {
                var (model, binding) = value;
                valueRef = binding;
                _model = model;
                valueReceive = () => value_with_units.fromDouble(
                    binding.getter(model).value,
                    binding.getter(model).units);
                _updateModel = newValue => {
                    maybeModification = newValue;

                    assignChangeIfDifferent(model, newValue);

                    invalidate();
                };
                getCloneOfCurrentShapeModel = () => {
                    return (model.clone<CrossSectionModel>(), 0);
                };
            }
        }

        public Action<value_with_units> updateModel {
            set { _updateModel = value; }
        }

        public Func<ValueTuple<CrossSectionModel, int>> getCloneOfCurrentShapeModel {
            set {
                assignScopedCrossSectionGetter = originalGet => {
                    var (clonedModel, rotationDegrees) = value();

                    void handleWriteFunnel(Binding binding1, double? b, double nonNullableValue, unit_info unit_info) {
                        var mapping = new ReverseLightweightUserUnitsMapping();
                        void writeNonNullable() {
                            foreach (var binding in binding1.rotated(rotationDegrees).PossibleBindings()) {
                                binding.set(clonedModel, Math.Max(0, mapping.unit_value_to_internal(nonNullableValue, unit_info)));
                            }
                        }
                        if (binding1.IsDiameter)
                            if (b is {}) {
                                writeNonNullable();
                            } else {
                                foreach (var bindings in clonedModel.bindings)
                                    if (bindings.Contains(binding1)) {
                                        var direction = binding1.rotated(rotationDegrees);
                                        if (direction == Binding.H) {
                                            bindings.First(e => e == Binding.WallThickness).set(clonedModel, 0);
                                            bindings.First(e => e == Binding.B).set(clonedModel, 0);
                                            bindings.First(e => e == Binding.H).set(clonedModel, 0);
                                            bindings.First(e => e == Binding.H2).set(clonedModel, 0);
                                            return;
                                        } else if (direction == Binding.WallThickness) {
                                            bindings.First(e => e == Binding.H2).set(clonedModel, 0);
                                            bindings.First(e => e == Binding.H).set(clonedModel, 0);
                                            bindings.First(e => e == Binding.WallThickness).set(clonedModel, 0);
                                            bindings.First(e => e == Binding.B).set(clonedModel, 0);
                                            return;
                                        } else {
                                            UnhandledCase.f(direction);
                                            break;
                                        }
                                    }
                                {
                                    foreach (var binding in binding1.rotated(rotationDegrees).PossibleBindings()) {
                                        binding.set(clonedModel, mapping.unit_value_to_internal(nonNullableValue, unit_info));
                                    }
                                }
                                throw new ArgumentException();
                            }
                        else {
                            writeNonNullable();
                        }
                    }

                    void assign(Binding binding, Func<value_with_units?> value1, value_with_units newValue1) {
                        var nonNullableValue = newValue1.value;
                        handleWriteFunnel(binding, value1()?.value, nonNullableValue, newValue1.units);
                    }

                    return (value1: () => originalGet(), assign: assign);
                };
            }
        }

        public Action onInvalidate {
            set {
                assignMixIn(onInvalidate => () => {
                    onInvalidate();
                    value();
                });
                invalidate();
            }
        }

        public BeamDesignViewController designViewController {
            set {
                _designViewController = value;
            }
        }

        /// <summary>Where the label lies on the card: its box starts at the handler's start and is the label's length long; the point of the section it measures from.</summary>
        Vector handlerStart, handlerModelStart;
        double labelLength;
        bool dimmed;
        public bool isVertical { get; set; }
        public bool isReadOnly { get; set; }
        public string labelViewTag { get; set; }
        public string handlerViewTag => valueRef?.key;
        /// <summary>The card's drawing scale (points per m) and the m a point stands for across and down.</summary>
        public double renderingScaleFactor, unitsPerHorizontalPixel, unitsPerVerticalPixel;
        public void updateLabelLength(double length) => labelLength = length;
        public void setHandlerStart(Vector start) => handlerStart = start;
        public void setHandlerModelStart(Vector start) => handlerModelStart = start;
        public jalrofen.drawing.rectangle bounds => new jalrofen.drawing.rectangle(handlerStart.x, handlerStart.y - 12, labelLength, 24);
        /// <summary>A label not being edited may be dimmed (while another is).</summary>
        public bool canDim => !isHooked;
        public void performSwapPlaceholderAnimation(bool dim) { dimmed = dim; invalidate(); }

        /// <summary>The touch that moved the label let go: the change waiting is written.</summary>
        public void endDraggingState() {
            if (maybeModification is value_with_units pending) youLetGoTrigger?.Invoke(pending);
            maybeModification = null;
        }

        /// <summary>The label's value changed (or its editing ended): it shows the section's value again.</summary>
        public void onLabelValueChange() {
            if (isHooked) onStopEditing();
            else invalidate();
        }

        /// <summary>Writes the dimension's name and value in the label's box, over the selection colour while it is edited.</summary>
        public void draw(IGraphics g) {
            if (valueReceive == null) return;
            MarkerValue = valueReceive();
            var foreground = jalrofen.core.config.theme.current.foreground;
            g.drawText(valueRef.key, new Font("Helvetica", 11), new SolidBrush(foreground), new point(bounds.x, bounds.y));
            renderIn(g, new beamer.common.render.label_settings { Font = new Font("Helvetica", 12), Foreground = dimmed ? foreground.withAlpha(0.4) : foreground },
                new Vector(bounds.x, bounds.y), new Vector(bounds.width, bounds.height - 6), isHooked ? jalrofen.core.config.theme.current.selected.withAlpha(0.3) : default);
        }

        public override void invalidate() {
            _onInvalidate?.Invoke();
            youLetGoTrigger = straightLineTrigger = _updateModel;
        }

        /// <summary>Writes the typed dimension (never below zero) to the section, then hands it on (the card puts the section in the design).</summary>
        public override void writeToModel(double? a, double nonNullableValue, unit_info units) {
            while (!double.IsNaN(a ?? nonNullableValue)) {
                foreach (var binding in valueRef.PossibleBindings()) {
                    var number = Math.Max(0, a ?? nonNullableValue);
                    if (value_with_units.fromDouble(number, units) is var newValue) {
                        assignChangeIfDifferent(_model, newValue);
                        _updateModel(newValue);
                    }
                }
                break;
            }
        }

        /// <summary>The dimension as the numpad edits it: its value in its units, never below zero.</summary>
        public override NumpadState readFromModel() {
            var value = valueReceive?.Invoke() ?? default;
            return new NumpadState { _value = value.value, units = value.units, MinValue = value_with_units.fromDouble(0, value.units) };
        }
    }
}
