using ixtaro.numerics;
using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.view.components;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view.design.numpad;
using aldador;

namespace ixsavo.view.design.loadlist
{
    internal class LoadCellView : BaseCellView
    {
        #region model

        private BeamAnalysisModel beamModel =>
            designViewController._designSummaryModel?.analysisModel;

        static double ctrlHeight;

        #endregion

        #region visible_components

        ValueWithUnitsInputView position1;
        ValueWithUnitsInputView position2;
        ValueWithUnitsInputView angle;
        ValueWithUnitsInputView magnitude1;
        ValueWithUnitsInputView magnitude2;
        Dropdown<ActionCategory?> categoryDropdown;

        #endregion

        #region state

        string _designMethod;

        #endregion

        #region view_lifecycle_events

        static double slimRowHeight =>
            ctrlHeight * 0.95;

        stylesheet editableStyle =>
            _styles[null];

        stylesheet readOnlyStyle =>
            _styles["readonly"];

        public override bool hasFocus =>
            position1.isInFocus ||
            position2?.isInFocus == true ||
            angle.isInFocus ||
            magnitude1.isInFocus ||
            magnitude2?.isInFocus == true ||
            categoryDropdown.isInFocus;

        bool isAngleInputEnabled =>
            this.angle.value is double angle && Math.Abs(angle.Abs().Sin().Value()) >= 1.0E-10;

        public override void create()
        {
            ctrlHeight = preferredHeight;
            var _theme = theme;

            void configureForceInput(ValueWithUnitsInputView input, stylesheet? _baseStyle)
            {
                input.baseStyle = new theme_color_path(_theme, (theme theme) => theme.bg2).into(new stylesheet(_baseStyle?.styleId));
                input.commitMode = ValueWithUnitsInputView.ValueCommitMode.AllowLossyValueTranslation;
                input.inputMode = NumpadMode.Force;
                input.minValue = 0.0.lb();
                input.onValueChanging = () => onValueChanging();
            }

            subviews.Add(
                position1 = new ValueWithUnitsInputView(symbol_with_quantity.beam_position) {
                    inputMode = NumpadMode.Dimension,
                    minValue = 0.0.inches(),
                    allowsNoValue = false
                }
            );

            subviews.Add(
                magnitude1 = new ValueWithUnitsInputView(symbol_with_quantity.start_load_magnitude)
            );
            configureForceInput(magnitude1, magnitude1.baseStyle);

            subviews.Add(
                angle = new ValueWithUnitsInputView(symbol_with_quantity.load_angle) {
                    inputMode = NumpadMode.Angle,
                    valueMap = ValueMapOption.Absolute,
                    allowsNoValue = false
                }
            );

            subviews.Add(
                categoryDropdown = new Dropdown<ActionCategory?>(
                    new PortableLabelView("Load Category", TextAlignment.Leading),
                    new Dictionary<ActionCategory?, string>() {
                        { null, "" }
                    }
                )
            );

            style();
        }

        public override void wireEvents()
        {
            position1.valueChanged += onPosition1Changed;
            if (position2 != null)
                position2.valueChanged += onPosition2Changed;
            magnitude1.valueChanged += onMagnitudeChanged;
            if (magnitude2 != null)
                magnitude2.valueChanged += onMagnitudeChanged;
            angle.valueChanged += onAngleChanged;
            categoryDropdown.selectedItemChanged += onCategoryChanged;
        }

        public override void unwireEvents()
        {
            position1.valueChanged -= onPosition1Changed;
            if (position2 != null)
                position2.valueChanged -= onPosition2Changed;
            magnitude1.valueChanged -= onMagnitudeChanged;
            if (magnitude2 != null)
                magnitude2.valueChanged -= onMagnitudeChanged;
            angle.valueChanged -= onAngleChanged;
            categoryDropdown.selectedItemChanged -= onCategoryChanged;
        }

        public override void LayoutSubviews()
        {
            const double hm = 3.0;
            const double leadingItemOffset = 1.0;
            double trailingEdge = _frame.width - 2.0 * hm;

            position1.frame =
                subviews.Contains(position2)
                    ? new rectangle(hm, 2.0 * hm + leadingItemOffset, trailingEdge, ctrlHeight * 0.85)
                    : new rectangle(hm, 5.0, _frame.width - 2.0 * hm, ctrlHeight);

            if (subviews.Contains(position2))
                position2.frame = new rectangle(
                    hm,
                    position1.frame.top + slimRowHeight -16,
                    trailingEdge,
                    slimRowHeight
                );

            magnitude1.frame = new rectangle(
                hm,
                position2 is null
                    ? position1.frame.bottom + 18
                    : position2.frame.bottom + 18,
                trailingEdge,
                ctrlHeight
            );

            if (magnitude2 != null)
                magnitude2.frame = new rectangle(
                    hm,
                    magnitude1.frame.bottom + 18,
                    trailingEdge,
                    ctrlHeight
                );

            angle.frame = new rectangle(
                hm,
                (magnitude2 ?? magnitude1).frame.bottom + 18,
                trailingEdge,
                ctrlHeight
            );

            categoryDropdown.frame = new rectangle(
                hm,
                angle.frame.bottom + 15,
                trailingEdge,
                slimRowHeight
            );
        }

        public override void style()
        {
            base.style();

            _styles[null] = new stylesheet(
                (_styles["readonly"] = new stylesheet() {
                    backgroundColor = Backswatch(theme.bg2),
                    borderColor = Backswatch(theme.chrome),
                    borderWidth = 1.0,
                    foreColor = theme.fg3
                }).styleId
            ) {
                backgroundColor = theme.bg3,
                borderColor = theme.chrome,
                borderWidth = 1.0,
                foreColor = Backswatch(theme.fg3)
            };

            foreach (var input in new ux_input[] { position1, position2, angle, magnitude1, magnitude2 }.NotNull())
            {
                var _baseStyle = input.baseStyle;

                _styles["readonly"] = new stylesheet(_baseStyle.styleId) {
                    backgroundColor = Backswatch(theme.bg2, theme.bg3),
                    borderColor = theme.chrome,
                    borderWidth = 1.0,
                    foreColor = Backswatch(theme.fg3)
                };
            }
        }

        #endregion

        #region view_model_events

        public override void paint(IGraphics g)
        {
            g.FillRectangle(new SolidBrush(theme.fg2), new rectangle(_frame.x + 1.0, _frame.y + 1.0, _frame.width - 2.0, preferredHeight - 2.0));
            g.DrawWord(_designMethod, new vector(_frame.x + _frame.width / 3.0, _frame.y + preferredHeight / 2.0), Word.Centered, new Font(FontFactory.MonoBold, 20.0), new SolidBrush(theme.chrome));
            g.DrawWord("Position - inches", position1.frame.topLeft - new vector(0.0, 15.0), Word.Trim, new Font(FontFactory.MonoBold, 22.0), new SolidBrush(theme.fg3));
            var position1Text = position1.bgView.frame.bottomRight - new vector(11.0, 100.0);
            if (subviews.Contains(position2))
            {
                g.DrawWord("Position[1] - inches", position1.frame.topLeft - new vector(-5.0, 35.0), Word.Trim, new Font(FontFactory.MonoBold, 22.0), new SolidBrush(theme.fg3));
                position1Text = position1.bgView.frame.bottomRight - new vector(200.0, 45.0);
                var position2Text = position1.bgView.frame.bottomRight - new vector(11.0, 8.0);
                g.DrawWord("Position[2] - inches", position2.frame.topLeft - new vector(-5.0, slimRowHeight), Word.Trim, new Font(FontFactory.MonoBold, 22.0), new SolidBrush(theme.fg3));
                g.DrawWord("[1]", position1Text, Word.Trim, new Font(FontFactory.MonoBold, 22.0), new SolidBrush(theme.fg3));
                g.DrawWord("[2]", position2Text, Word.Trim, new Font(FontFactory.MonoBold, 22.0), new SolidBrush(theme.fg3));
            }
            g.DrawWord("Load - lbf", magnitude1.frame.topLeft - new vector(0.0, 15.0), Word.Trim, new Font(FontFactory.MonoBold, 22.0), new SolidBrush(theme.fg3));
            var text = magnitude1.bgView.frame.bottomRight - new vector(11.0, 8.0);
            if (subviews.Contains(position2))
            {
                g.DrawWord("Load[1] - lbf", magnitude1.frame.topLeft - new vector(-5.0, 22.0), Word.Trim, new Font(FontFactory.MonoBold, 22.0), new SolidBrush(theme.fg3));
                text = magnitude1.bgView.frame.bottomRight - new vector(200.0, 30.0);
                g.DrawWord("[1]", text, Word.Trim, new Font(FontFactory.MonoBold, 22.0), new SolidBrush(theme.fg3));
                var right = magnitude2.bgView.frame.bottomRight - new vector(11.0, 8.0);
                g.DrawWord("Load[2] - lbf", magnitude2.frame.topLeft - new vector(-5.0, 25.0), Word.Trim, new Font(FontFactory.MonoBold, 22.0), new SolidBrush(theme.fg3));
                g.DrawWord("[2]", right, Word.Trim, new Font(FontFactory.MonoBold, 22.0), new SolidBrush(theme.fg3));
            }
            g.DrawWord("Angle - deg", angle.frame.topLeft - new vector(0.0, 18.0), Word.Trim, new Font(FontFactory.MonoBold, 24.0), new SolidBrush(theme.fg3));
            g.DrawWord("Load Category", categoryDropdown.frame.topLeft - new vector(0.0, 25.0), Word.Trim, new Font(FontFactory.MonoBold, 24.0), new SolidBrush(theme.fg3));
            base.paint(g);
        }

        public override void applyModel(IThingOnABeam model)
        {
            if (model is LoadModel loadModel)
            {
                loadchainMod = loadModel.position1.IsZero();
                loadchainModEx = (loadModel.position2?.IsZero() ?? loadModel.angle.IsZero());
                applyModel(loadModel);
            }
            else if (model is LoadModelEx model2)
            {
                applyModel(model2);
                _designMethod = designFactory.designMethod;
            }
            style();
        }

        void applyModel(LoadModel model)
        {
            this.position1.onValueChanged = delegate (Nullable<value_with_units> value) {
                model.position1 = value?.tryConvertToUnitsOf(beamModel.length) ?? 0.0.inches();
                onValueChanged();
            };
            if (this.position2 != null)
                this.position2.onValueChanged += delegate (Nullable<value_with_units> value) {
                    model.position2 = value?.tryConvertToUnitsOf(beamModel.length) ?? 0.0.inches();
                    onValueChanged();
                };
            if (this.magnitude2 != null)
                this.magnitude2.onValueChanged += delegate (Nullable<value_with_units> value) {
                    model.magnitude2 = value?.tryConvertToUnitsOf(beamModel.force) ?? 0.0.lb();
                    onValueChanged();
                };
            this.categoryDropdown.onValueChanged += delegate (Nullable<ActionCategory> value) {
                model.category = value;
                OnValueChanged?.Invoke();
            };
        }

        void applyModel(LoadModelEx model)
        {
            this.position1.onValueChanged = delegate (Nullable<value_with_units> value) {
                model.position1 = value?.tryConvertToUnitsOf(beamModel.length) ?? 0.0.inches();
                onValueChanged();
            };
            if (this.position2 != null)
                this.position2.onValueChanged += delegate (Nullable<value_with_units> value) {
                    model.position2 = value?.tryConvertToUnitsOf(beamModel.length) ?? 0.0.inches();
                    onValueChanged();
                };
            if (this.magnitude2 != null)
                this.magnitude2.onValueChanged += delegate (Nullable<value_with_units> value) {
                    model.magnitude2 = value?.tryConvertToUnitsOf(beamModel.force) ?? 0.0.lb();
                    onValueChanged();
                };
            this.magnitude1.onValueChanged += delegate (Nullable<value_with_units> value) {
                model.magnitude1 = value?.tryConvertToUnitsOf(beamModel.force) ?? 0.0.lb();
                onValueChanged();
            };
            this.angle.onValueChanged += delegate (Nullable<value_with_units> value) {
                model.angle = value?.tryConvertToUnitsOf(ixsavo.model.design.UnitsHelper.createAngleUnit()) ?? 0.0.rad();
                onValueChanged();
            };
            this.categoryDropdown.onValueChanged += delegate (Nullable<ActionCategory> value) {
                model.category = value;
                OnValueChanged?.Invoke();
            };
        }

        void onValueChanged()
        {
            designViewController.onValueChanged(new ModelChanged(ModelChange.loadedit));
        }

        void onValueChanging()
        {
            designViewController.onValueChangeStatusChanged(new ValueChangeStatus(false));
        }

        #endregion

        public LoadCellView()
        {
        }

        static LoadCellView()
        {
        }

        void onCategoryChanged()
        {
            onValueChanged();
        }

        void onPosition1Changed()
        {
            onValueChanged();
        }

        void onAngleChanged()
        {
            onValueChanged();
        }

        void onMagnitudeChanged()
        {
            onValueChanged();
        }

        void onPosition2Changed()
        {
            onValueChanged();
        }
    }
}
