/*
 * Edits one beam load as a card of unit-aware inputs: start position, start magnitude, angle and
 * load category. An end position and an end magnitude are added once a LoadModelEx is applied.
 * applyModel binds each input to the model both ways, writing converted values on change and
 * reading them back through onReadValue, and then restyles. Layout and paint stack the inputs with
 * their captions, and switch to a two-position arrangement when the second position input is
 * present. Every committed edit ends in the base onValueChanged, while edits still in progress
 * notify the design view controller.
 */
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
using vector = jalrofen.vectors.Vector;

namespace ixsavo.view.design.loadlist
{
    internal class LoadCellView : BaseCellView
    {
        #region model

        private BeamAnalysisModel beamModel =>
            designViewController.model.design;

        /// <summary>
        /// Static, so all load cells share it. create sets it from the preferred height of the cell
        /// being created, and every frame height here is derived from it.
        /// </summary>
        static double ctrlHeight;

        #endregion

        #region visible_components

        ValueWithUnitsInputView position1;
        ValueWithUnitsInputView position2;
        ValueWithUnitsInputView angle;
        ValueWithUnitsInputView magnitude1;
        ValueWithUnitsInputView magnitude2;
        Dropdown<string> categoryDropdown;

        #endregion

        #region state

        string _designMethod;

        #endregion

        #region view_lifecycle_events

        /// <summary>
        /// Height used for the two-position rows and the dropdown. At a ctrlHeight of 100 it is 95.
        /// </summary>
        static double slimRowHeight =>
            ctrlHeight * 0.95;

        stylesheet editableStyle =>
            _styles[null];

        stylesheet readOnlyStyle =>
            _styles["readonly"];

        /// <summary>
        /// The end inputs are created lazily, so they are checked with ?. and count only when
        /// present.
        /// </summary>
        public override bool hasFocus =>
            position1.isInFocus ||
            position2?.isInFocus == true ||
            angle.isInFocus ||
            magnitude1.isInFocus ||
            magnitude2?.isInFocus == true ||
            categoryDropdown.isInFocus;

        /// <summary>
        /// True when the angle is not a multiple of π within 1e-10. For example, 0 rad gives sin 0
        /// = 0 and so false, while π/2 gives 1 and so true.
        /// </summary>
        bool isAngleInputEnabled =>
            this.angle.value?._value is double angle && Math.Abs(Math.Sin(Math.Abs(angle))) >= 1.0E-10;

        public override void create()
        {
            // Must run before any layout, since all frames are computed from ctrlHeight.
            ctrlHeight = preferredHeight;
            var _theme = theme;

            // Shared setup for force inputs: a theme-driven bg2 base style chained to the given
            // sheet, lossy unit translation on commit, a 0 lbf floor, and forwarding of
            // in-progress edits to the controller.
            void configureForceInput(ValueWithUnitsInputView input, stylesheet? _baseStyle)
            {
                input.baseStyle = new theme_color_path(_theme, (theme theme) => theme.bg2).into(new stylesheet(_baseStyle?.styleId));
                input.commitMode = ValueWithUnitsInputView.ValueCommitMode.AllowLossyValueTranslation;
                input.inputMode = NumpadMode.Force;
                input.minValue = 0.0.lb();
                input.onValueChanging = () => onValueChanging();
            }

            addSubview(
                position1 = new ValueWithUnitsInputView(symbol_with_quantity.beam_position) {
                    inputMode = NumpadMode.Dimension,
                    minValue = 0.0.inches(),
                    allowsNoValue = false
                }
            );

            addSubview(
                magnitude1 = new ValueWithUnitsInputView(symbol_with_quantity.start_load_magnitude)
            );
            configureForceInput(magnitude1, magnitude1.baseStyle);

            addSubview(
                angle = new ValueWithUnitsInputView(symbol_with_quantity.load_angle) {
                    inputMode = NumpadMode.Angle,
                    valueMap = ValueMapOption.Absolute,
                    allowsNoValue = false
                }
            );

            addSubview(
                categoryDropdown = new Dropdown<string> {
                    caption = "Load Category",
                    options = LoadCombinations.categories.Select(c => (c, c, (string)null, false)).ToArray()
                }
            );

            // Styling runs only after all initial inputs exist, since style() reads each input's
            // base style.
            style();
        }

        public override void wireEvents()
        {
            position1.valueChanged += onPosition1Changed;
            // Only inputs that exist now are subscribed. unwireEvents repeats the same null
            // checks, so subscriptions and removals stay paired.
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

        /// <summary>
        /// At a ctrlHeight of 100, the single-position layout puts position1 at y 5 to 105,
        /// magnitude1 at 123, the angle at 241 and the dropdown at 356. With a second position,
        /// position1 shrinks to height 85 at y 7, position2 sits at 7 + 95 − 16 = 86, and
        /// magnitude1 follows at 181 + 18 = 199.
        /// </summary>
        public override void LayoutSubviews()
        {
            const double hm = 3.0;
            const double leadingItemOffset = 1.0;
            double trailingEdge = _frame.width - 2.0 * hm;

            position1.frame =
                subviews.Contains(position2)
                    ? new rectangle(hm, 2.0 * hm + leadingItemOffset, trailingEdge, ctrlHeight * 0.85)
                    : new rectangle(hm, 5.0, _frame.width - 2.0 * hm, ctrlHeight);

            // position2 is added as a subview in the same step that creates it, so this test and
            // the null test below agree.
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

            // The angle row follows whichever magnitude input comes last.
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

        /// <summary>
        /// Rebuilds the sheets after base styling. The readonly sheet uses swatched bg2 and chrome,
        /// and the default sheet under null chains to it by styleId while using bg3 and a swatched
        /// fg3.
        /// </summary>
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

            // The null filter is needed because position2 and magnitude2 exist only after a
            // LoadModelEx has been applied. Each remaining input's base style seeds a sheet stored
            // under the readonly key.
            foreach (var input in new ValueWithUnitsInputView[] { position1, position2, angle, magnitude1, magnitude2 }.Where(i => i != null))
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

        /// <summary>
        /// Fills the card and draws the design method, then draws captions at fixed offsets above
        /// each input. base.paint runs last, after these captions.
        /// </summary>
        public override void paint(IGraphics g)
        {
            g.FillRectangle(new SolidBrush(theme.fg2), new rectangle(_frame.x + 1.0, _frame.y + 1.0, _frame.width - 2.0, preferredHeight - 2.0));
            g.DrawWord(_designMethod, new vector(_frame.x + _frame.width / 3.0, _frame.y + preferredHeight / 2.0), Word.Centered, new Font(FontFactory.MonoBold, 20.0), new SolidBrush(theme.chrome));
            g.DrawWord("Position - inches", position1.frame.topLeft - new vector(0.0, 15.0), Word.Trim, new Font(FontFactory.MonoBold, 22.0), new SolidBrush(theme.fg3));
            var position1Text = position1.bgView.frame.bottomRight - new vector(11.0, 100.0);
            // The indexed captions and the [1]/[2] markers appear only in the two-position layout.
            // magnitude2 can be read there because applyModel(LoadModelEx) creates it in the same
            // call as position2.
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

        /// <summary>
        /// Dispatches on the model's type, and any other model only triggers a restyle. The restyle
        /// at the end also gives the inputs added for a LoadModelEx their sheets.
        /// </summary>
        public override void applyModel(IThingOnABeam model)
        {
            if (model is LoadModel loadModel)
            {
                loadchainMod = loadModel.position.IsZero();
                loadchainModEx = (loadModel.angle?.IsZero() ?? true);
                applyModel(loadModel);
            }
            else if (model is LoadModelEx model2)
            {
                applyModel(model2);
                // Stays null unless the beam model is a BeamAnalysisFile.
                _designMethod = (beamModel as BeamAnalysisFile)?.designMethod;
            }
            style();
        }

        /// <summary>
        /// Assigning each handler replaces the one bound to a previously applied model, so a reused
        /// cell writes only to its current model.
        /// </summary>
        void applyModel(LoadModel model)
        {
            this.position1.onValueChanged = delegate (Nullable<value_with_units> value) {
                // A cleared input writes 0 inches rather than null. A value is converted to the
                // units of the beam's geometric length.
                model.position = value?.tryConvertToUnitsOf(beamModel.geometric_length) ?? 0.0.inches();
                onValueChanged();
            };
            if (this.position2 != null)
                this.position2.onValueChanged = delegate (Nullable<value_with_units> value) {
                    model.position = value?.tryConvertToUnitsOf(beamModel.geometric_length) ?? 0.0.inches();
                    onValueChanged();
                };
            if (this.magnitude2 != null)
                this.magnitude2.onValueChanged = delegate (Nullable<value_with_units> value) {
                    // Magnitudes keep the model's current units, and clearing one writes 0 lbf.
                    model.magnitude = value?.tryConvertToUnitsOf(model.magnitude) ?? 0.0.lb();
                    onValueChanged();
                };
            this.magnitude1.onValueChanged = delegate (Nullable<value_with_units> value) {
                model.magnitude = value?.tryConvertToUnitsOf(model.magnitude) ?? 0.0.lb();
                onValueChanged();
            };
            this.angle.onValueChanged = delegate (Nullable<value_with_units> value) {
                model.angle = value?.tryConvertToUnitsOf(model.angle) ?? 0.0.rad();
                onValueChanged();
            };
            this.categoryDropdown.onValueSelected = delegate (string value) {
                model.category = value;
                onValueChanged();
            };
            // onReadValue lets each input read the model's current value on demand.
            position1.onReadValue = () => stateOf(model.position);
            magnitude1.onReadValue = () => stateOf(model.magnitude);
            angle.onReadValue = () => stateOf(model.angle);
            // With no category set, the dropdown shows the first category without writing it to
            // the model.
            categoryDropdown.text = model.category ?? LoadCombinations.categories[0];
        }

        /// <summary>
        /// Creates the end-position and end-magnitude inputs on first use, then binds all five
        /// inputs and the dropdown to the two-point load model.
        /// </summary>
        void applyModel(LoadModelEx model)
        {
            // Added as subviews at once, so LayoutSubviews and paint switch to the two-position
            // arrangement.
            if (position2 == null)
                addSubview(position2 = new ValueWithUnitsInputView(symbol_with_quantity.end_beam_position) { inputMode = NumpadMode.Dimension, minValue = 0.0.inches(), allowsNoValue = false });
            if (magnitude2 == null)
                addSubview(magnitude2 = new ValueWithUnitsInputView(symbol_with_quantity.end_load_magnitude) { inputMode = NumpadMode.Force, minValue = 0.0.lb() });
            this.position1.onValueChanged = delegate (Nullable<value_with_units> value) {
                model.position1 = value?.tryConvertToUnitsOf(beamModel.geometric_length) ?? 0.0.inches();
                onValueChanged();
            };
            if (this.position2 != null)
                this.position2.onValueChanged = delegate (Nullable<value_with_units> value) {
                    model.position2 = value?.tryConvertToUnitsOf(beamModel.geometric_length) ?? 0.0.inches();
                    onValueChanged();
                };
            if (this.magnitude2 != null)
                this.magnitude2.onValueChanged = delegate (Nullable<value_with_units> value) {
                    model.magnitude2 = value?.tryConvertToUnitsOf(model.magnitude2) ?? 0.0.lb();
                    onValueChanged();
                };
            this.magnitude1.onValueChanged = delegate (Nullable<value_with_units> value) {
                model.magnitude1 = value?.tryConvertToUnitsOf(model.magnitude1) ?? 0.0.lb();
                onValueChanged();
            };
            this.angle.onValueChanged = delegate (Nullable<value_with_units> value) {
                model.angle = value?.tryConvertToUnitsOf(model.angle) ?? 0.0.rad();
                onValueChanged();
            };
            this.categoryDropdown.onValueSelected = delegate (string value) {
                model.category = value;
                onValueChanged();
            };
            position1.onReadValue = () => stateOf(model.position1);
            position2.onReadValue = () => stateOf(model.position2);
            magnitude1.onReadValue = () => stateOf(model.magnitude1);
            magnitude2.onReadValue = () => stateOf(model.magnitude2);
            angle.onReadValue = () => stateOf(model.angle);
            categoryDropdown.text = model.category ?? LoadCombinations.categories[0];
        }

        void onValueChanged()
        {
            base.onValueChanged();
        }

        /// <summary>
        /// Reached from the onValueChanging hook set in configureForceInput, and forwarded to the
        /// design view controller.
        /// </summary>
        void onValueChanging()
        {
            designViewController.handleLoadPanelValueChanging();
        }

        #endregion

        public LoadCellView()
        {
        }

        static LoadCellView()
        {
        }

        /// <summary>
        /// Each change event leads into onValueChanged, which passes on to the base class.
        /// </summary>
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
