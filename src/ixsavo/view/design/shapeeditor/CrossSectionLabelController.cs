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
    /// <summary>A dimension of the section editor's shape (depth, width or wall thickness): its label, laid along the
    /// shape, edited on the numpad and written to the shape through the dimension's binding.</summary>
    class CrossSectionLabelController : BindableLabelController {
        private Action<value_with_units> _updateModel;

        private Action _onInvalidate;

        private BeamDesignViewController _designViewController;

        Binding valueRef;
        Func<value_with_units> valueReceive;
        CrossSectionModel writtenModel;

        /// <summary>The dimension the label edits.</summary>
        public Binding binding => valueRef;

        /// <summary>
        /// A null model leaves the label with nothing to read. The default `updateModel` only
        /// refreshes the label, and the default shape getter clones the model unturned.
        /// </summary>
        public (CrossSectionModel model, Binding binding) modelBinding {
            set {
                var (model, binding) = value;
                valueRef = binding;
                writtenModel = model;
                valueReceive = model == null ? null : () => binding.getter(model);
                _updateModel = newValue => {
                    invalidate();
                };
                getCloneOfCurrentShapeModel = () => {
                    return (model.clone<CrossSectionModel>(), 0);
                };
                invalidate();
            }
        }

        public Action<value_with_units> updateModel {
            set { _updateModel = value; }
        }

        /// <summary>The shape as it stands and its turn (degrees clockwise): a dimension typed is written into it, turned.</summary>
        public Func<ValueTuple<CrossSectionModel, int>> getCloneOfCurrentShapeModel {
            set {
                assignScopedCrossSectionGetter = originalGet => {
                    var (clonedModel, rotationDegrees) = value();
                    // The clone is kept so `assignChangeIfDifferent` can copy its dimensions back.
                    copy = clonedModel;

                    // Unless the binding is a diameter whose value is absent, the value goes from
                    // display units to internal units, raised to at least 0, into every binding
                    // the turned dimension maps to. For a diameter with no value, the group
                    // holding it has its listed bindings set to 0 when turned to H or wall
                    // thickness, and nothing new is written.
                    void handleWriteFunnel(Binding binding1, double? b, double nonNullableValue, unit_info unit_info) {
                        var mapping = new ReverseLightweightUserUnitsMapping();
                        void writeNonNullable() {
                            foreach (var binding in binding1.rotated(rotationDegrees).PossibleBindings()) {
                                binding.setter(clonedModel, Math.Max(0, mapping.unit_value_to_internal(nonNullableValue, unit_info)));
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
                                            bindings.First(e => e == Binding.WallThickness).setter(clonedModel, 0);
                                            bindings.First(e => e == Binding.B).setter(clonedModel, 0);
                                            bindings.First(e => e == Binding.H).setter(clonedModel, 0);
                                            bindings.First(e => e == Binding.H2).setter(clonedModel, 0);
                                            return;
                                        } else if (direction == Binding.WallThickness) {
                                            bindings.First(e => e == Binding.H2).setter(clonedModel, 0);
                                            bindings.First(e => e == Binding.H).setter(clonedModel, 0);
                                            bindings.First(e => e == Binding.WallThickness).setter(clonedModel, 0);
                                            bindings.First(e => e == Binding.B).setter(clonedModel, 0);
                                            return;
                                        } else {
                                            UnhandledCase.f(direction);
                                            break;
                                        }
                                    }
                                {
                                    foreach (var binding in binding1.rotated(rotationDegrees).PossibleBindings()) {
                                        binding.setter(clonedModel, Math.Max(0, mapping.unit_value_to_internal(nonNullableValue, unit_info)));
                                    }
                                }
                                return;
                            }
                        else {
                            writeNonNullable();
                        }
                    }

                    void assign(Binding binding, Func<value_with_units?> value1, value_with_units newValue1) {
                        var nonNullableValue = newValue1.number;
                        handleWriteFunnel(binding, value1()?.number, nonNullableValue, newValue1.kind.units);
                    }

                    return (value1: () => originalGet(), assign: assign);
                };
            }
        }

        /// <summary>How the label reads its dimension and writes a new value of it (into a copy of the shape the card edits, turned).</summary>
        Func<Func<value_with_units?>, (Func<value_with_units?> value1, Action<Binding, Func<value_with_units?>, value_with_units> assign)> assignScopedCrossSectionGetter;
        /// <summary>The copy of the shape the label last wrote into.</summary>
        CrossSectionModel copy;

        /// <summary>Writes the value into a copy of the shape when it differs from the dimension as it stands; the shape takes the copy's dimensions.</summary>
        void assignChangeIfDifferent(value_with_units newValue) {
            var (value1, assign) = assignScopedCrossSectionGetter(() => valueReceive?.Invoke());
            // Compared in default units, so 1000 mm against 1 m writes nothing.
            if (value1()?.ValueInDefaultUnits == newValue.ValueInDefaultUnits) return;
            assign(valueRef, value1, newValue);
            // Every binding of the copy is written back into the card's model. The clone getter
            // must be set beforehand.
            foreach (var binding in copy.bindings.SelectMany(b => b)) binding.write(writtenModel, binding.getter(copy));
        }

        /// <summary>The kind of quantity the dimension is, in the units the shape keeps it in.</summary>
        quantity_kind kind => (valueReceive?.Invoke() ?? value_with_units.fromDouble(0, LengthUnits.Meter.key)).kind;

        public Action onInvalidate {
            set {
                // Handlers add up rather than replace one another.
                _onInvalidate += value;
                invalidate();
            }
        }

        public BeamDesignViewController designViewController {
            set {
                _designViewController = value;
            }
        }

        /// <summary>Whether the label may be edited, the tag its marker is drawn under, whether it is dimmed.</summary>
        public bool isReadOnly { get; set; }
        public string labelViewTag { get; set; }
        public string handlerViewTag => labelViewTag;
        public bool canDim => !isReadOnly;
        bool dimmed;
        public void performSwapPlaceholderAnimation(bool dim) { dimmed = dim; invalidate(); }

        /// <summary>The shape's scale (points a metre) and the metres a point across and down.</summary>
        public double renderingScaleFactor, unitsPerHorizontalPixel, unitsPerVerticalPixel;

        /// <summary>Where the label starts, how long it is, whether it runs up the shape, and the shape's centre.</summary>
        jalrofen.vectors.Vector handlerStart, handlerModelStart;
        double labelLength;
        public bool isVertical { get; set; }
        public void setHandlerStart(jalrofen.vectors.Vector start) => handlerStart = start;
        public void setHandlerModelStart(jalrofen.vectors.Vector centre) => handlerModelStart = centre;
        public void updateLabelLength(double length) => labelLength = length;

        /// <summary>The label's box on the card.</summary>
        public rectangle bounds => new rectangle(handlerStart.x, handlerStart.y - 12, labelLength, 24);

        /// <summary>Writes the dimension's name and value in the box.</summary>
        public void render(IGraphics g, color foreground) =>
            renderIn(g, new beamer.common.render.label_settings { Font = new Font("Helvetica", 14), Foreground = dimmed ? foreground.withAlpha(0.4) : foreground },
                bounds.origin, bounds.size, isHooked ? new color(0xB3, 0xD4, 0xFF) : default);

        /// <summary>
        /// Without a binding the label reads empty.
        /// </summary>
        public override string text => valueRef == null ? "" : valueRef.key + " = " + base.text;

        /// <summary>A touch on the card ended: the label shows the value as it stands.</summary>
        public void endDraggingState() => invalidate();

        /// <summary>Focus left the label: it stops editing.</summary>
        public void onLabelValueChange() {
            if (isHooked) onStopEditing();
        }

        public override void invalidate() {
            // The value is refreshed before listeners are told.
            if (valueReceive != null) MarkerValue = valueReceive();
            _onInvalidate?.Invoke();
        }

        /// <summary>
        /// The numpad's minimum is 0 and excluded, so 0 itself is refused. A model must be bound.
        /// </summary>
        public override NumpadState readFromModel() {
            var value = valueReceive();
            return new NumpadState { _value = value.value, units = value.units, MinValue = value_with_units.fromDouble(0, value.units), minValueIsExclusive = true };
        }

        /// <summary>
        /// A null `a` writes nothing, and the loop runs once. The value is raised to at least 0 and
        /// put into the dimension's units. `updateModel` runs even when the value has not changed.
        /// </summary>
        public override void writeToModel(double? a, double nonNullableValue, unit_info units) {
            while (a != null) {
                foreach (var binding in valueRef.PossibleBindings()) {
                    var number = Math.Max(0, kind.units.with_unit_value(new ReverseLightweightUserUnitsMapping().unit_value_to_internal(nonNullableValue, units)));
                    if (kind.buildwith(number) is var newValue) {
                        assignChangeIfDifferent(newValue);
                        _updateModel(newValue);
                    }
                }
                break;
            }
        }
    }
}
