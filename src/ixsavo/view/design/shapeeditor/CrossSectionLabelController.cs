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
        Func<ValueTuple<CrossSectionModel, int>> currentShape;
        CrossSectionModel writtenModel;

        /// <summary>The dimension the label edits.</summary>
        public Binding binding => valueRef;

        public (CrossSectionModel model, Binding binding) modelBinding {
            set {
                var (model, binding) = value;
                valueRef = binding;
                writtenModel = model;
                valueReceive = model == null ? null : () => binding.getter(currentShape?.Invoke().Item1 ?? model);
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

        /// <summary>The shape as it stands and its turn (degrees clockwise): what the label reads.</summary>
        public Func<ValueTuple<CrossSectionModel, int>> getCloneOfCurrentShapeModel {
            set {
                currentShape = value;
            }
        }

        public Action onInvalidate {
            set {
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

        public override string text => valueRef == null ? "" : valueRef.key + " = " + base.text;

        /// <summary>A touch on the card ended: the label shows the value as it stands.</summary>
        public void endDraggingState() => invalidate();

        /// <summary>Focus left the label: it stops editing.</summary>
        public void onLabelValueChange() {
            if (isHooked) onStopEditing();
        }

        public override void invalidate() {
            if (valueReceive != null) MarkerValue = valueReceive();
            _onInvalidate?.Invoke();
        }

        public override NumpadState readFromModel() {
            var value = valueReceive();
            return new NumpadState { _value = value.value, units = value.units, MinValue = value_with_units.fromDouble(0, value.units), minValueIsExclusive = true };
        }

        public override void writeToModel(double? a, double nonNullableValue, unit_info units) {
            while (a != null) {
                var newValue = value_with_units.fromDouble(Math.Max(0, nonNullableValue), units);
                valueRef.write(writtenModel, newValue);
                _updateModel(newValue);
                break;
            }
        }
    }
}
