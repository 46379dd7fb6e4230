/*
 * Builds an editable card of material properties for a beam analysis model: a preset designation,
 * a material library button and eight value-with-units inputs for moduli, density and strengths.
 * create builds the views and adds them to the card. wireEvents subscribes to theme and model
 * updates and links seven inputs to functions that return the material model with one value set.
 * receiveProps copies the model's values back into the inputs. Layout uses fixed top offsets for
 * each group of views, and styling depends on the read-only flag and a gray-out flag read from the
 * design preset.
 */
using System;
using CoreGraphics;
using UIKit;
using ixtaro.numerics;
using ixtaro.numerics.units;
using jalrofen.ios.view;

using jalrofen.view;
using ixsavo.view.design.numpad;
using jalrofen.core.config;
using jalrofen.config;

using ixsavo.view.components;
using jalrofen.core;
using jalrofen.view.events;
using ixsavo.view.design.controller;
using ixsavo.view.design;
using ixsavo.model.scripting.structures;
using ixsavo.model.design;
using jalrofen.drawing;
using ixsavo.view.crosssections.summary;
using ixsavo.view.design.controller.edit;

namespace ixsavo.view.design.materialcard
{
    class MaterialCard : Card
    {
        /// <summary>
        /// Write-only. In this class the flag is read only by style(), so a change shows on the
        /// next style() call, such as after a theme update.
        /// </summary>
        public bool isReadOnly { set { readOnly = value; } }
        private bool readOnly = false;

        RoundButtonUIViewEx openMaterialLibraryButton;

        ixsavo.view.crosssections.summary.DesignationNamePropertyView designation;

        PortableLabelView bendingLabel, shearLabel, tensileLabel;

        ValueWithUnitsInputView elasticModulus, shearModulus, density, yieldStrength,
            minimumTensileStrength, bendingStrength, negativeBendingStrength, shearStrength;

        /// <summary>
        /// Set from the design preset in receiveProps and read by style(). It stays false until the
        /// first model arrives.
        /// </summary>
        bool _grayOutNegativeBendingStrength;
        System.Action openMaterialLibrary;

        theme theme => base.theme;
        stylesheet editableStyle => theme.getStylesheet("limits-editable");
        stylesheet readOnlyStyle => theme.getStylesheet("limits-readonly");

        /// <summary>
        /// Every access reads through design.model.design, so the setter lambdas below always see
        /// the current model rather than one captured at wiring time.
        /// </summary>
        new ixsavo.model.design.BeamAnalysisModel model => design.model.design;

        public System.Action onOpenMaterialLibrary { set { openMaterialLibrary = value; } }

        /// <summary>
        /// Each getter builds a new array on every call. positionColumns lays the views out as a
        /// single row or a single column.
        /// </summary>
        IPortableView[] topColumn { get { return new IPortableView[] { designation, }; } }
        IPortableView[] leftColumn { get { return new IPortableView[] { yieldStrength, shearModulus, }; } }
        IPortableView[] rightColumn { get { return new IPortableView[] { elasticModulus, density, }; } }

        public override void create()
        {
            titleLabel.text = "Material";
            designation = new DesignationNamePropertyView();
            (bendingLabel, shearLabel, tensileLabel) = (new PortableLabelView("Bending strength"), new PortableLabelView("Shear strength"), new PortableLabelView("Tensile strength"));
            (elasticModulus, shearModulus, density, yieldStrength) = (input("E"), input("G"), input("ρ"), input("Fy"));
            (minimumTensileStrength, bendingStrength, negativeBendingStrength, shearStrength) = (input("Fu"), input("Fb"), input("Fb-"), input("Fv"));
            addContent(bendingLabel); addContent(shearLabel); addContent(tensileLabel);
            addContent(yieldStrength);
            addContent(elasticModulus);
            addContent(shearModulus);
            addContent(density);
            openMaterialLibraryButton = new RoundButtonUIViewEx { caption = "Open material library" };
            addContent(designation);
            addContent(openMaterialLibraryButton);
            // Only the four strength inputs get allowNull and the gray bordered style. The moduli,
            // density and yield inputs keep their defaults until style() runs.
            configureInput(bendingStrength);
            configureInput(negativeBendingStrength);
            configureInput(shearStrength);
            configureInput(minimumTensileStrength);
        }

        public override void wireEvents()
        {
            base.wireEvents();
            // Shared by theme updates: restyle first, then relayout, because LayoutSubviews reads
            // its padding from the theme.
            Action appearance = delegate { style(); LayoutSubviews(); };
            EventBroker broker = ServiceLocator.eventBroker;
            // Cleared before subscribing, so repeated wiring starts with no listeners registered
            // for this card.
            EventBroker.clearChildListeners(this);
            //
            broker.addListener<ThemeUpdatedEvent>(this, delegate { appearance(); });
            // A model update reruns receiveProps with the current model, which refreshes every
            // input and the gray-out flag.
            broker.addListener<ModelUpdatedEvent>(this, delegate { receiveProps(model); });
            //
            wire(onInputEdited, elasticModulus, (material_model a, value_with_units? value) => model.material_model.withElasticModulusValue(value));
            wire(onInputEdited, shearModulus, (material_model a, value_with_units? value) => model.material_model.withShearModulusValue(value));
            wire(onInputEdited, yieldStrength, (material_model a, value_with_units? value) => model.material_model.withYieldStrengthValue(value));
            wire(onInputEdited, minimumTensileStrength, (material_model a, value_with_units? value) => model.material_model.withMinimumTensileStrengthValue(value));
            wire(onInputEdited, bendingStrength, (material_model a, value_with_units? value) => model.material_model.withBendingStrengthValue(value));
            wire(onInputEdited, negativeBendingStrength, (material_model a, value_with_units? value) => model.material_model.withNegativeBendingStrengthValue(value));
            wire(onInputEdited, shearStrength, (material_model a, value_with_units? value) => model.material_model.withShearStrengthValue(value));
            // The null-conditional call means a tap does nothing when onOpenMaterialLibrary was
            // never set.
            openMaterialLibraryButton.OnTap = () => openMaterialLibrary?.Invoke();
        }

        public override void unwireEvents()
        {
            base.unwireEvents();
            // Mirrors the clearing in wireEvents, so no theme or model events reach the card after
            // unwiring.
            EventBroker.clearChildListeners(this);
        }

        public override void LayoutSubviews()
        {
            float padding = theme.@int("horizontal-padding");
            float x = 0, y = (float)titleLabel.Frame.bottom + 10, w = (float)Frame.width;
            // Columns are positioned first because the three labels below take their positions
            // from the strength inputs' frames.
            positionColumns(x, y, w);
            // Each label sits one padding to the right of its input, is 50 high and is half the
            // width less two paddings wide. With w = 400 and padding 16, that width is 168.
            bendingLabel.Frame = new rectangle(bendingStrength.Frame.right + padding, bendingStrength.Frame.top, w / 2 - 2 * padding, 50);
            shearLabel.Frame = new rectangle(shearStrength.Frame.right + padding, shearStrength.Frame.top, w / 2 - 2 * padding, 50);
            tensileLabel.Frame = new rectangle(minimumTensileStrength.Frame.right + padding, minimumTensileStrength.Frame.top, w / 2 - 2 * padding, 50);
            // The designation spans the card inside the padding at the top offset. The library
            // button sits directly below it and is 44 high.
            designation.Frame = new rectangle(padding, y, Frame.width - 2 * padding, 50);
            openMaterialLibraryButton.Frame = new rectangle(padding, designation.Frame.bottom, Frame.width - 2 * padding, 44);
            positionColumns(x, y, w);
        }

        void positionColumns(float x, float y, float w)
        {
            // Fixed at 16 here, independent of the theme's horizontal-padding used in
            // LayoutSubviews.
            float padding = 16;
            float width = (float)Math.Floor((Frame.width - 5 * padding) / 2f);
            layoutViewsToFit(topColumn.inRow(1), new UIEdgeInsets(10, padding, 0, padding));
            // The insets (top, left, bottom, right) split the card at w / 2. For w = 400, the left
            // column keeps 16 on its left and 200 on its right, and the right column the reverse.
            // The top offsets 104 and 228 are constants, not derived from the designation or
            // button heights.
            layoutViewsToFit(leftColumn.inColumn(1), new UIEdgeInsets(104, padding, 0, w / 2));
            layoutViewsToFit(rightColumn.inColumn(1), new UIEdgeInsets(104, w / 2, 0, padding));
            // The four strength inputs stack in the left half starting from top inset 228.
            // LayoutSubviews places their caption labels beside them.
            layoutViewsToFit(new IPortableView[] { bendingStrength, negativeBendingStrength, shearStrength, minimumTensileStrength }.inColumn(1), new UIEdgeInsets(228, padding, 0, w / 2));
        }

        public void receiveProps(BeamAnalysisModel model)
        {
            // update runs first, then every material field is copied. The gray-out flag is
            // refreshed before setGrayOuts runs, so it sees the new value.
            update(model);
            designation.receiveProps(model.material_preset);
            elasticModulus.Value = model.material_model.elastic_modulus;
            density.Value = model.material_model.density;
            shearModulus.Value = model.material_model.shear_modulus;
            yieldStrength.Value = model.material_model.yield_strength;
            bendingStrength.Value = model.material_model.bending_strength;
            negativeBendingStrength.Value = model.material_model.negative_bending_strength;
            shearStrength.Value = model.material_model.shear_strength;
            minimumTensileStrength.Value = model.material_model.minimum_tensile_strength;
            _grayOutNegativeBendingStrength = model.design_preset.instance.nondimensional.grayOutNegativeBendingStrength;

            setGrayOuts();
        }

        public override void style()
        {
            base.style();
            var theme = base.theme;
            var _theme = theme;
            // The base defaults to readOnlyStyle when null. The tensile input always gets its base
            // extended with beam-warning. Any other input gets editableStyle whenever the card is
            // editable, so the base passed in matters only in read-only mode.
            Action<ValueWithUnitsInputView, stylesheet?> style = delegate (ValueWithUnitsInputView input, stylesheet? _baseStyle) {
                stylesheet baseStyle = _baseStyle ?? readOnlyStyle;
                if (minimumTensileStrength == input) input.Style = baseStyle.extend(_theme.getStylesheet("beam-warning"));
                else if (!readOnly) input.Style = editableStyle;
                else input.Style = baseStyle;
            };
            style(elasticModulus, null); style(shearModulus, null); style(density, null); style(yieldStrength, null);
            style(shearStrength, null);
            // Passing readOnlyStyle explicitly gives the same base that null would, and
            // beam-warning is layered on it either way. The negative bending input is restyled
            // below only when the preset grays it out.
            style(minimumTensileStrength, readOnlyStyle);
            //
            if (_grayOutNegativeBendingStrength) style(this.negativeBendingStrength, readOnlyStyle);
        }

        /// <summary>
        /// Both handlers forward to onEdited. bindInput goes through onInputEdited.
        /// </summary>
        void onInputEdited(value_with_units? value) => onEdited(value);
        void onInputChanged(value_with_units? value) => onEdited(value);
        /// <summary>
        /// On each change, onEdited is notified first, then Material.applyOptionalValue applies the
        /// setter to the design with the value, which may be null.
        /// </summary>
        void bindInput(ValueWithUnitsInputView input, Func<material_model, value_with_units?, material_model> setter) { input.onValueChanged = value => { onInputEdited(value); Material.applyOptionalValue(design, value, setter, this); }; }

        void addContent(IPortableView a) { base.content.Add(a); }
        /// <summary>
        /// Every input is added to content as soon as it is created, with its caption as plain
        /// structured text.
        /// </summary>
        ValueWithUnitsInputView input(string caption) { var view = new ValueWithUnitsInputView { structuredCaption = ixtaro.drawing.structuredtext.StructuredText.plain(caption) }; addContent(view); return view; }
        /// <summary>
        /// allowNull lets these fields hold no value. The gray border on white marks them apart
        /// from the themed inputs.
        /// </summary>
        internal static void configureInput(ValueWithUnitsInputView input) { input.allowNull = true; input.Style = new stylesheet(borderWidth: 1, borderColor: color.gray_60, backgroundColor: color.white); }
    }
}
