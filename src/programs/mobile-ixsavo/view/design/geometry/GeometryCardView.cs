/*
 * Displays and edits a beam's cross-section: its designation, area, moments of inertia, radii of
 * gyration, and plastic and elastic moduli. receiveProps copies a design's geometry model, or a
 * section_properties' issue, into the ten inputs. wireEvents subscribes to theme and model events
 * through the shared event broker and links each input to a section_properties update. The inputs
 * look editable unless isReadOnly was set true. A button opens the cross-section library through
 * the action given to onOpenSectionLibrary.
 */
using System;
using CoreGraphics;
using UIKit;
using jalrofen.ios.view;
using ixsavo.view.design.numpad;
using ixsavo.model.calculation;
using jalrofen.view;
using ixtaro.numerics;
using ixtaro.numerics.units;
using jalrofen.view.events;
using ixsavo.view.components;
using jalrofen.core;
using ixsavo.view.design.controller;
using jalrofen.view.graphics;
using ixsavo.model.design;
using jalrofen.core.config;
using jalrofen.config;
using ixsavo.ios;
using jalrofen.drawing;
using ixsavo.view.crosssections.summary;

namespace ixsavo.view.design.geometrycard
{
    class GeometryCardView : Card
    {
        /// <summary>
        /// Read by style(), so a change shows on the next style pass, such as the one a theme
        /// update triggers.
        /// </summary>
        public bool isReadOnly { set { readOnly = value; } }
        bool grayOutArea = false;
        bool readOnly = false;

        ixsavo.view.crosssections.summary.DesignationNamePropertyView designation;
        RoundButtonUIViewEx openCrossSectionLibraryButton;

        ValueWithUnitsInputView momentOfInertia, areaValueEditView,
            momentOfInertiaX, momentOfInertiaY,
            radiusOfGyrationX, radiusOfGyrationY,
            plasticModulusZx, plasticModulusZy,
            elasticModulusSx, elasticModulusSy;

        /// <summary>
        /// Looked up at tap time, and it stays null until onOpenSectionLibrary is set.
        /// </summary>
        System.Action openSectionLibrary;

        theme theme => base.theme;
        stylesheet editableStyle => theme.getStylesheet("edit-properties");
        stylesheet readOnlyStyle => theme.getStylesheet("readonly-properties");
        stylesheet infoOnlyStyle => theme.getStylesheet("info-properties");

        public System.Action onOpenSectionLibrary { set { openSectionLibrary = value; } }

        public void receiveProps(BeamAnalysisModel design)
        {
            // The as-cast leaves model null when the design is not a BeamAnalysisFile.
            this.model = design as BeamAnalysisFile;
            update(design);
            //
            designation.receiveProps(design.section_preset);
            areaValueEditView.Value = design.geometry_model.area;
            momentOfInertia.Value = design.geometry_model.moment_of_inertia;
            momentOfInertiaX.Value = design.geometry_model.moment_of_inertia_x;
            momentOfInertiaY.Value = design.geometry_model.moment_of_inertia_y;
            radiusOfGyrationX.Value = design.geometry_model.radius_of_gyration_x;
            radiusOfGyrationY.Value = design.geometry_model.radius_of_gyration_y;
            plasticModulusZx.Value = design.geometry_model.plastic_modulus_z_x;
            plasticModulusZy.Value = design.geometry_model.plastic_modulus_z_y;
            elasticModulusSx.Value = design.geometry_model.elastic_modulus_s_x;
            elasticModulusSy.Value = design.geometry_model.elastic_modulus_s_y;

            // Gray-outs are applied only on this full refresh, not by the section_properties
            // overload.
            setGrayOuts();
        }

        /// <summary>
        /// Takes the values from the section's issue and updates the ten inputs only, leaving the
        /// designation, the base state and the gray-outs as they are.
        /// </summary>
        public void receiveProps(ixsavo.model.calculation.section_properties profile)
        {
            areaValueEditView.Value = profile.issue.area;
            momentOfInertia.Value = profile.issue.moment_of_inertia;
            momentOfInertiaX.Value = profile.issue.moment_of_inertia_x;
            momentOfInertiaY.Value = profile.issue.moment_of_inertia_y;
            radiusOfGyrationX.Value = profile.issue.radius_of_gyration_x;
            radiusOfGyrationY.Value = profile.issue.radius_of_gyration_y;
            plasticModulusZx.Value = profile.issue.plastic_modulus_z_x;
            plasticModulusZy.Value = profile.issue.plastic_modulus_z_y;
            elasticModulusSx.Value = profile.issue.elastic_modulus_s_x;
            elasticModulusSy.Value = profile.issue.elastic_modulus_s_y;
        }

        IPortableView[] topColumn { get { return new IPortableView[] { designation }; } }
        /// <summary>
        /// The left column holds the area, the radii of gyration and the elastic moduli; the right
        /// holds the moments of inertia and the plastic moduli.
        /// </summary>
        IPortableView[] leftColumn { get { return new IPortableView[] { areaValueEditView, radiusOfGyrationX, radiusOfGyrationY, elasticModulusSx, elasticModulusSy, }; } }
        IPortableView[] rightColumn { get { return new IPortableView[] { momentOfInertia, momentOfInertiaX, momentOfInertiaY, plasticModulusZx, plasticModulusZy, }; } }

        public override void create()
        {
            titleLabel.text = "Cross-section";
            designation = new DesignationNamePropertyView();
            (areaValueEditView, momentOfInertia) = (input("A"), input("I"));
            (momentOfInertiaX, momentOfInertiaY, radiusOfGyrationX, radiusOfGyrationY) = (input("Ix"), input("Iy"), input("rx"), input("ry"));
            (plasticModulusZx, plasticModulusZy, elasticModulusSx, elasticModulusSy) = (input("Zx"), input("Zy"), input("Sx"), input("Sy"));
            openCrossSectionLibraryButton = new RoundButtonUIViewEx { caption = "Open cross-section library" };
            // The value inputs were already added by input(), so only the designation and the
            // button are added here.
            addContent(designation);
            addContent(openCrossSectionLibraryButton);
        }

        public override void wireEvents()
        {
            base.wireEvents();
            Action appearanceChanged = delegate { style(); LayoutSubviews(); };
            EventBroker broker = ServiceLocator.eventBroker;
            // Clearing this card's listeners first keeps repeated wireEvents calls from
            // registering the theme and model handlers twice.
            EventBroker.clearChildListeners(this);

            broker.addListener<ThemeUpdatedEvent>(this, delegate { appearanceChanged(); });
            // A model update re-reads the card's own model field, which the first receiveProps
            // overload sets.
            broker.addListener<ModelUpdatedEvent>(this, delegate { receiveProps(model); });
            //
            wire(onInputEdited, momentOfInertia, (section_properties section, value_with_units? value) => section.withMomentOfInertiaValue(value));
            wire(onInputEdited, areaValueEditView, (section_properties section, value_with_units? value) => section.withAreaValue(value));
            wire(onInputEdited, momentOfInertiaX, (section_properties section, value_with_units? value) => section.withMomentOfInertiaXValue(value));
            wire(onInputEdited, momentOfInertiaY, (section_properties section, value_with_units? value) => section.withMomentOfInertiaYValue(value));
            wire(onInputEdited, radiusOfGyrationX, (section_properties section, value_with_units? value) => section.withRadiusOfGyrationXValue(value));
            wire(onInputEdited, radiusOfGyrationY, (section_properties section, value_with_units? value) => section.withRadiusOfGyrationYValue(value));
            wire(onInputEdited, plasticModulusZx, (section_properties section, value_with_units? value) => section.withPlasticModulusZxValue(value));
            wire(onInputEdited, plasticModulusZy, (section_properties section, value_with_units? value) => section.withPlasticModulusZyValue(value));
            wire(onInputEdited, elasticModulusSx, (section_properties section, value_with_units? value) => section.withElasticModulusSxValue(value));
            wire(onInputEdited, elasticModulusSy, (section_properties section, value_with_units? value) => section.withElasticModulusSyValue(value));
            //
            if (openCrossSectionLibraryButton is IPortableView v) openCrossSectionLibraryButton.OnTap = () => openSectionLibrary?.Invoke();
        }

        public override void unwireEvents()
        {
            base.unwireEvents();
            // Removes the theme and model listeners registered in wireEvents.
            EventBroker.clearChildListeners(this);
        }

        public override void LayoutSubviews()
        {
            float x = 0, y = (float)titleLabel.Frame.bottom + 10, w = (float)Frame.width;
            contentBottom = designation.Frame.bottom + 140;
            // The designation is 50 tall at y, inset 16 on both sides, and the library button
            // follows directly under it at 44 tall.
            designation.Frame = new rectangle(16, y, Frame.width - 32, 50);
            openCrossSectionLibraryButton.Frame = new rectangle(16, designation.Frame.bottom, Frame.width - 32, 44);
            positionColumns(x, y, w);
        }

        void positionColumns(float x, float y, float w)
        {
            float padding = 16;
            float width = (float)Math.Floor((Frame.width - 5 * padding) / 2f);
            // layoutViewsToFit places the designation again with a top inset of 10, and the two
            // value columns start 104 down, split at the card's middle.
            layoutViewsToFit(topColumn.inRow(1), new UIEdgeInsets(10, padding, 0, padding));
            layoutViewsToFit(leftColumn.inColumn(1), new UIEdgeInsets(104, padding, 0, w / 2));
            layoutViewsToFit(rightColumn.inColumn(1), new UIEdgeInsets(104, w / 2, 0, padding));
        }

        public override void style()
        {
            base.style();
            // The base stylesheet only matters when readOnly is true; otherwise every input gets
            // the editable stylesheet.
            Action<ValueWithUnitsInputView, stylesheet?> style = delegate (ValueWithUnitsInputView input, stylesheet? _baseStyle) {
                stylesheet baseStyle = _baseStyle ?? readOnlyStyle;
                if (!readOnly) input.Style = editableStyle;
                else input.Style = baseStyle;
            };
            style(momentOfInertia, null); 
            style(areaValueEditView, null); 
            style(momentOfInertiaX, null); 
            style(momentOfInertiaY, null); 
            style(radiusOfGyrationX, null); 
            style(radiusOfGyrationY, null); 
            style(plasticModulusZx, null); 
            style(plasticModulusZy, null); 
            style(elasticModulusSx, null); 
            style(elasticModulusSy, null);
        }

        public GeometryCardView() {}

        void onInputEdited(value_with_units? value) => onEdited(value);
        void onInputChanged(value_with_units? value) => onEdited(value);
        void addContent(IPortableView a) { base.content.Add(a); }
        /// <summary>
        /// Every input created here joins the card's content, so callers need not add it.
        /// </summary>
        ValueWithUnitsInputView input(string caption) { var view = new ValueWithUnitsInputView { structuredCaption = ixtaro.drawing.structuredtext.StructuredText.plain(caption) }; addContent(view); return view; }
        void styleInput(ValueWithUnitsInputView input, stylesheet? _baseStyle, ref StyleContext a)
        {
            stylesheet baseStyle = _baseStyle ?? readOnlyStyle;
            // Only the area input asks the theme for the '.ipad.font-size' entry, and a non-empty
            // result names a stylesheet that extends the base.
            string x = a._theme.getString(input == areaValueEditView ? ".ipad.font-size" : "");
            if (x?.Length > 0) input.Style = baseStyle.extend(a._theme.getStylesheet(x));
            else input.Style = baseStyle;
        }
        struct StyleContext { public GeometryCardView owner; public theme _theme; }
    }
}
