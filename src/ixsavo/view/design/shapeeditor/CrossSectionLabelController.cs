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

namespace ixsavo.view.design.shapeeditor {
    class CrossSectionLabelController : BindableLabelController {
        private Action<value_with_units> _updateModel;

        private Action _onInvalidate;

        private BeamDesignViewController _designViewController;

        public (CrossSectionModel model, Binding binding) modelBinding {
            set {
                var (model, binding) = value;
                valueRef = binding;
                valueReceive = () => value_with_units.fromDouble(
                    binding.getter(model),
                    kind.units);
                _updateModel = newValue => {
                    maybeModification = binding.setter.Compose((Func<double?, double>) nullable2double);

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
                                        binding.setter(clonedModel, mapping.unit_value_to_internal(nonNullableValue, unit_info));
                                    }
                                }
                                throw new ArgumentException();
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

        public override void invalidate() {
            base.invalidate();
            youLetGoTrigger = straightLineTrigger = _updateModel;
        }

        public override void writeToModel(double? a, double nonNullableValue, unit_info units) {
            while (a != null) {
                foreach (var binding in valueRef.PossibleBindings()) {
                    var number = Math.Max(0, kind.units.with_unit_value(new ReverseLightweightUserUnitsMapping().unit_value_to_internal(nonNullableValue, units)));
                    if (kind.buildwith(number) is var newValue) {
                        _updateModel(newValue);
                    }
                }
                break;
            }
        }
    }
}
