/*
 * Edits one beam support and shows its reactions as a card of unit-aware inputs. Position, spring
 * constant and vertical settlement are bound to the ConstraintModel, while the Y reaction, X
 * reaction and moment are read from the latest analysis results. wireEvents also subscribes to the
 * controller's full-results event. Each new analysis is then stored, and every child input is
 * invalidated so it re-reads its value. Edits of any input end in the base onValueChanged.
 */
using ixtaro.numerics;
using System;
using System.Linq;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.view.components;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view.design.numpad;
using vector = jalrofen.vectors.Vector;

namespace ixsavo.view.design.loadlist
{
    internal class SupportCellView : BaseCellView
    {
        #region model

        private BeamAnalysisModel beamModel =>
            designViewController.model.design;

        #endregion

        #region visible_components

        ValueWithUnitsInputView position;
        ValueWithUnitsInputView springConstant;
        ValueWithUnitsInputView displacementY;
        ValueWithUnitsInputView forceYResult;
        ValueWithUnitsInputView forceXResult;
        ValueWithUnitsInputView momentResult;

        #endregion

        #region view_lifecycle_events

        stylesheet editableStyle =>
            _styles[null];

        stylesheet readOnlyStyle =>
            _styles["readonly"];

        /// <summary>
        /// Focus on any of the six inputs, result rows included, counts as the cell having focus.
        /// </summary>
        public override bool hasFocus =>
            position.isInFocus ||
            springConstant.isInFocus ||
            displacementY.isInFocus ||
            forceYResult.isInFocus ||
            forceXResult.isInFocus ||
            momentResult.isInFocus;

        public override void create()
        {
            var _theme = theme;

            // Shared setup for the settlement input: a theme-driven bg2 base style chained to the
            // given sheet, lossy unit translation on commit, a 0 inch floor, and forwarding of
            // in-progress edits to the controller.
            void configureInput(ValueWithUnitsInputView input, stylesheet? _baseStyle)
            {
                input.baseStyle = new theme_color_path(_theme, (theme theme) => theme.bg2).into(new stylesheet(_baseStyle?.styleId));
                input.commitMode = ValueWithUnitsInputView.ValueCommitMode.AllowLossyValueTranslation;
                input.minValue = 0.0.inches();
                input.onValueChanging = () => onValueChanging();
            }

            addSubview(position = new ValueWithUnitsInputView(symbol_with_quantity.support_beam_position) {
                inputMode = NumpadMode.Dimension,
                minValue = 0.0.inches(),
                allowsNoValue = false
            });
            // The spring constant and the three result inputs use the WriteProp_Back commit mode,
            // force numpads and a 0 lbf floor.
            addSubview(springConstant = new ValueWithUnitsInputView(symbol_with_quantity.support_spring_constant) {
                commitMode = ValueWithUnitsInputView.ValueCommitMode.WriteProp_Back,
                inputMode = NumpadMode.Force,
                minValue = 0.0.lb()
            });
            addSubview(displacementY = new ValueWithUnitsInputView(symbol_with_quantity.support_displacement) {
                commitMode = ValueWithUnitsInputView.ValueCommitMode.AllowLossyValueTranslation,
                inputMode = NumpadMode.Dimension,
                minValue = 0.0.inches()
            });
            // Repeats the commit mode and floor set just above, and adds the base style and the
            // onValueChanging hook.
            configureInput(displacementY, displacementY.baseStyle);
            addSubview(forceYResult = new ValueWithUnitsInputView(symbol_with_quantity.bearing_reaction_Y) {
                commitMode = ValueWithUnitsInputView.ValueCommitMode.WriteProp_Back,
                inputMode = NumpadMode.Force,
                minValue = 0.0.lb()
            });
            addSubview(forceXResult = new ValueWithUnitsInputView(symbol_with_quantity.bearing_reaction_X) {
                commitMode = ValueWithUnitsInputView.ValueCommitMode.WriteProp_Back,
                inputMode = NumpadMode.Force,
                minValue = 0.0.lb()
            });
            addSubview(momentResult = new ValueWithUnitsInputView(symbol_with_quantity.bearing_moment) {
                commitMode = ValueWithUnitsInputView.ValueCommitMode.WriteProp_Back,
                inputMode = NumpadMode.Force,
                minValue = 0.0.lb()
            });
            style();
        }

        public override void wireEvents()
        {
            position.valueChanged += onPositionChanged;
            springConstant.valueChanged += onSpringConstantChanged;
            displacementY.onValueChanged += onInputValueChanged;
            forceYResult.onValueChanged += onResultValueChanged;
            forceXResult.onValueChanged += onInputValueChanged;
            momentResult.onValueChanged += onResultValueChanged;
            // The controller holds a reference to this cell until unwireEvents removes the
            // handler. A detached cell must therefore be unwired to stop receiving results.
            designViewController.onFullResults += onResults;
        }

        public override void unwireEvents()
        {
            position.valueChanged -= onPositionChanged;
            springConstant.valueChanged -= onSpringConstantChanged;
            displacementY.onValueChanged -= onInputValueChanged;
            forceYResult.onValueChanged -= onResultValueChanged;
            forceXResult.onValueChanged -= onInputValueChanged;
            momentResult.onValueChanged -= onResultValueChanged;
            designViewController.onFullResults -= onResults;
        }

        /// <summary>
        /// All offsets scale with ctrlHeight. At 100: position at 9 (height 77), spring constant
        /// from 80 to 145, settlement from 184 to 249, X reaction from 306 to 371, Y reaction from
        /// 406 to 471, and moment at 511. The X row therefore sits above the Y row.
        /// </summary>
        public override void LayoutSubviews()
        {
            const double leftMargin = 3.0;

            position.frame = new rectangle(leftMargin, 9.0, _frame.width - 2.0 * leftMargin, ctrlHeight * 0.77);
            springConstant.frame = new rectangle(leftMargin, position.frame.top + ctrlHeight * 0.71, _frame.width - 2.0 * leftMargin, ctrlHeight * 0.65);
            displacementY.frame = new rectangle(leftMargin, springConstant.frame.bottom + ctrlHeight * 0.39, _frame.width - 2.0 * leftMargin, ctrlHeight * 0.65);
            forceYResult.frame = new rectangle(leftMargin, displacementY.frame.bottom + ctrlHeight * 1.57, _frame.width - 2.0 * leftMargin, ctrlHeight * 0.65);
            forceXResult.frame = new rectangle(leftMargin, displacementY.frame.bottom + ctrlHeight * 0.57, _frame.width - 2.0 * leftMargin, ctrlHeight * 0.65);
            momentResult.frame = new rectangle(leftMargin, forceYResult.frame.bottom + ctrlHeight * 0.4, _frame.width - 2.0 * leftMargin, ctrlHeight * 0.65);
        }

        /// <summary>
        /// Uses the same scheme as the load cell: a readonly sheet of swatched bg2 and chrome, and
        /// a default sheet under null that chains to it, using bg3 and a swatched fg1.
        /// </summary>
        public override void style()
        {
            base.style();
            _styles[null] = new stylesheet((_styles["readonly"] = new stylesheet {
                backgroundColor = Backswatch(theme.bg2),
                borderColor = Backswatch(theme.chrome),
                borderWidth = 1.0,
                foreColor = theme.fg3
            }).styleId) {
                backgroundColor = theme.bg3,
                borderColor = theme.chrome,
                borderWidth = 1.0,
                foreColor = Backswatch(theme.fg1)
            };
            // Each input's base style seeds a sheet stored under the readonly key. Inputs not yet
            // created are filtered out.
            foreach (var ux_input in new ValueWithUnitsInputView[] { position, springConstant, displacementY, forceYResult, forceXResult, momentResult }.Where(i => i != null)) {
                var theme = this.theme;
                var _baseStyle = ux_input.baseStyle;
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
        /// Fills the card, then draws each caption above its input at an offset scaled from
        /// ctrlHeight. base.paint runs last.
        /// </summary>
        public override void paint(IGraphics g)
        {
            g.FillRectangle(new SolidBrush(theme.fg2), new rectangle(_frame.x + 1.0, _frame.y + 1.0, _frame.width - 2.0, _frame.height - 1.0));
            g.DrawWord("Position - inches", position.frame.topLeft - new vector(0.0, 15.0), Word.Trim, new Font(FontFactory.MonoBold, 22.0), new SolidBrush(theme.fg3));
            g.DrawWord("Support Spring Constant - lbf/in", springConstant.frame.topLeft - new vector(0.0, ctrlHeight * 0.15), Word.Trim, new Font(FontFactory.MonoBold, 22.0), new SolidBrush(theme.fg3));
            g.DrawWord("Support Displacement Y - in", displacementY.frame.topLeft - new vector(0.0, ctrlHeight * 0.4), Word.Trim, new Font(FontFactory.MonoBold, 22.0), new SolidBrush(theme.fg3));
            g.DrawWord("Bearing Reaction X - lbf", forceXResult.frame.topLeft - new vector(0.0, ctrlHeight * 0.25), Word.Trim, new Font(FontFactory.MonoBold, 22.0), new SolidBrush(theme.fg3));
            g.DrawWord("Bearing Reaction Y - lbf", forceYResult.frame.topLeft - new vector(0.0, ctrlHeight * 0.3), Word.Trim, new Font(FontFactory.MonoBold, 22.0), new SolidBrush(theme.fg3));
            g.DrawWord("Bearing Moment - in-lbf", momentResult.frame.topLeft - new vector(0.0, ctrlHeight * 0.4), Word.Trim, new Font(FontFactory.MonoBold, 22.0), new SolidBrush(theme.fg3));
            base.paint(g);
        }

        /// <summary>
        /// Only a ConstraintModel is bound. Any other model leaves the inputs as they were and is
        /// only restyled.
        /// </summary>
        public override void applyModel(IThingOnABeam model)
        {
            switch (model)
            {
                case ConstraintModel model1:
                    loadchainMod = model1.position.IsZero();
                    loadchainModEx = model1.position.IsZero();
                    applyModel(model1);
                    break;
            }
            style();
        }

        /// <summary>
        /// Binds the three editable inputs to the model, and the three result inputs to the latest
        /// reactions for this support.
        /// </summary>
        void applyModel(ConstraintModel model)
        {
            position.onValueChanged = (value) =>
            {
                // Clearing the position writes 0 ft. A value is converted to the units of the
                // beam's geometric length.
                model.position = value?.tryConvertToUnitsOf(beamModel.geometric_length) ?? 0.0.ft();
                onValueChanged();
            };
            springConstant.onValueChanged = (value) =>
            {
                // Unlike position, a cleared spring constant or settlement stays null. A value
                // keeps the model's current units.
                model.springConstantY = value?.tryConvertToUnitsOf(model.springConstantY);
                onValueChanged();
            };
            displacementY.onValueChanged = (value) =>
            {
                model.settlementY = value?.tryConvertToUnitsOf(model.settlementY);
                onValueChanged();
            };
            position.onReadValue = () => stateOf(model.position);
            springConstant.onReadValue = () => stateOf(model.springConstantY);
            displacementY.onReadValue = () => stateOf(model.settlementY);
            // Reactions are looked up afresh on every read, so they follow whatever results
            // onResults stored last. With no results or no entry, the input receives a null
            // magnitude.
            forceYResult.onReadValue = () => stateOf(reactionOf(model)?.forceResult?.magnitude);
            forceXResult.onReadValue = () => stateOf(reactionOf(model)?.forceXResult?.magnitude);
            momentResult.onReadValue = () => stateOf(reactionOf(model)?.momentResult?.magnitude);
        }

        /// <summary>The latest analysis: the support's reactions are shown from it.</summary>
        ixsavo.calculation.beam_analysis_multi_case_results results;

        /// <summary>
        /// Looks up the base-case reaction by the support's id, using an empty key when the id is
        /// null. Returns null when the results, the base case results or the reaction map is
        /// missing, or when the id is not present.
        /// </summary>
        ixsavo.model.solver.constraint_result_models? reactionOf(ConstraintModel model) =>
            results?.baseCaseResults?.constraintReactions?.TryGetValue(model.id ?? "", out var reaction) == true ? reaction : null;

        /// <summary>
        /// Storing the results and then invalidating every child makes each input call its
        /// onReadValue again against the new results.
        /// </summary>
        void onResults(ixsavo.calculation.beam_analysis_multi_case_results results)
        {
            this.results = results;
            foreach (var input in children) input.invalidate();
        }

        /// <summary>
        /// Forwards from the settlement input's onValueChanging hook to the design view controller.
        /// </summary>
        void onValueChanging()
        {
            designViewController.handleLoadPanelValueChanging();
        }

        #endregion

        public SupportCellView()
        {
        }

        void onPositionChanged()
        {
            onValueChanged();
        }

        void onSpringConstantChanged()
        {
            onValueChanged();
        }

        /// <summary>
        /// Handles onValueChanged for the settlement and result inputs. The value is ignored and
        /// the change is passed on.
        /// </summary>
        void onResultValueChanged(Nullable<value_with_units> value)
        {
            onValueChanged();
        }

        void onInputValueChanged(Nullable<value_with_units> value)
        {
            onValueChanged();
        }
    }
}
