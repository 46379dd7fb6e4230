using System;
using System.Collections.Generic;
using System.Linq;
using CoreGraphics;
using Foundation;
using UIKit;
using beamer.common.constants;
using ixsavo.common.dao.design.dto;
using ixsavo.common.util;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view.components;
using ixsavo.view.crosssections;
using ixsavo.view.design;
using ixsavo.view.design.editor;
using ixsavo.view.settings;
using ixtaro.numerics;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.view;
using Xunit;

public class DesignViewTests {
    static value_with_units m(double x) => value_with_units.fromDouble(x, LengthUnits.Meter.key);

    /// A 6 m beam stored on the device, opened from the store and pushed on the design screen as the home screen opens it.
    internal static DesignView open() {
        AppStart.ensureStarted();
        var user = new user_context();
        var id = Guid.NewGuid().ToString("N");
        user_context.daos["beam-analysis"].store(user, new BeamAnalysisFile {
            id = id, revision = "r1", version = BeamAnalysisFile.currentVersion, title = "Floor beam", designMethod = "LRFD", beamLength = m(6),
            material = new material_model { elasticModulus = value_with_units.fromDouble(200e9, PressureUnits.Pa.key), weightDensity = value_with_units.fromDouble(76972.86, MassVolumeDensityUnits.NewtonsPerCubicMeter.key) },
            crossSection = new geometry_model { momentOfInertia = value_with_units.fromDouble(1e-4, InertiaUnits.Meter.key), area = value_with_units.fromDouble(0.01, AreaUnits.Meter.key) },
            supports = new HashSet<ConstraintModel> { new() { id = "A", type = BCs.HINGE, position = m(0) }, new() { id = "B", type = BCs.PUSH_PULL_SUPPORT, position = m(6) } },
        });
        design_handle handle = null;
        // handle is used on the next line, so the store delivers it before subscribe returns.
        user_context.daos["beam-analysis"].type_iterator.beam_from_handle(user, "beam-analysis", id).subscribe(h => handle = h, e => throw e);
        var design = (BeamAnalysisModel)handle.analysisModel.load();
        // The design screen is given the store collection the design lives in, the same key the
        // dao is looked up by.
        design.collection = "beam-analysis";

        Platform.Current.UIFramework.pushp<DesignViewActivity>(user, design, default);
        // Lets the push finish, so the design screen is the navigation's top controller.
        MainLoop.run();
        var navigation = (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;
        return ((DesignViewActivity)((NativeIosController)navigation.TopViewController).portableController).view;
    }

    internal static void tap(IPortableView button) {
        var native = (NativeIosView)button.nativeView;
        NSSet at(double x, double y) => new NSSet(new UITouch(native, new CGPoint(x, y), new CGPoint(x, y)));
        native.TouchesBegan(at(20, 20), new UIEvent());
        // The touch ends 2 pt right of and 4 pt below where it began. The assertions rely on so
        // small a move still counting as a tap.
        native.TouchesEnded(at(22, 24), new UIEvent());
        MainLoop.run();
    }

    /// On the 1024 pt wide screen: the toolbar along the top (70 pt), the 55 pt menu button on the left and sliders button on the
    /// right, the 350 pt input column left of the sliders and the content (the design's cards) in the rest, right of the 55 pt left column and above
    /// the 350 pt band the numpad takes while a value is typed.
    [Fact]
    public void a_stored_design_opens_on_the_design_screen_laid_out_with_its_content() {
        var view = open();

        Assert.Equal("Floor beam", ((BeamAnalysisFile)view.controller.model.design).title);
        Assert.Equal(new rectangle(0, 0, 1024, 70), view.children.OfType<DesignViewTopToolbar>().Single().frame);
        var content = view.children.OfType<DesignContentScrollView>().Single();
        // On a 1366 pt tall screen: x = 55 past the left column, width 1024 − 55 − 55 − 350 = 564,
        // height 1366 − 70 − 350 = 946.
        Assert.Equal(new rectangle(55, 70, 564, 946), content.frame);
        Assert.NotEmpty(content.children);
        // Both columns run from under the toolbar to the bottom, 1366 − 70 = 1296 pt. The right
        // one starts at 1024 − 55 = 969.
        Assert.Equal(new[] { new rectangle(0, 70, 55, 1296), new rectangle(969, 70, 55, 1296) }, view.children.OfType<LabelButtonUIViewEx>().Select(b => b.frame).OrderBy(f => f.x));
        // The tool panel exists only while it is opened.
        Assert.Empty(view.children.OfType<ToolPanel>());
    }

    [Fact]
    public void the_numpad_shows_under_the_content_while_a_value_is_typed_and_goes_when_typing_ends() {
        var view = open();
        var numpad = view.children.OfType<ixsavo.view.design.numpad.HookableNumpadView>().Single();
        // Empty while no value is typed.
        Assert.Equal(rectangle.Empty, numpad.frame);
        var tube = new beamer.model.crosssection.RectangularPipeCrossSection { totalWidth = m(0.2), totalHeight = m(0.3), horizontalWallThickness = m(0.01), verticalWallThickness = m(0.01) };
        var label = new ixsavo.view.design.shapeeditor.CrossSectionLabelController { modelBinding = (tube, beamer.model.crosssection.binding.Binding.Width) };
        var focus = view.controller.inputFocusController;

        // Focus on a label bound to the tube's width starts the numpad mode.
        focus.triggerStartOrTransferNumpadMode(new APortableView(), null, label, null, null);
        MainLoop.run();
        // Right under the content, at 70 + 946 = 1016, and as wide as the content.
        Assert.Equal(new rectangle(55, 1016, 564, 350), numpad.frame);

        focus.clearPortableFocus();
        MainLoop.run();
        Assert.Equal(rectangle.Empty, numpad.frame);
    }

    [Fact]
    public void the_sliders_button_opens_the_tool_panel_on_the_section_library_in_the_input_column_and_closes_it() {
        var view = open();
        // The right-hand one of the two side buttons, at x 969.
        var sliders = view.children.OfType<LabelButtonUIViewEx>().MaxBy(b => b.frame.x);

        tap(sliders);
        var panel = view.children.OfType<ToolPanel>().Single();
        Assert.Equal(new rectangle(619, 70, 350, 1296), panel.frame);   // below the toolbar, down to the screen's bottom
        var library = panel.children.OfType<CrossSectionsView>().Single();
        Assert.False(library.hidden);
        Assert.True(panel.children.OfType<SettingsView>().Single().hidden);
        tap(sliders);
        // A second tap closes the panel and removes it.
        Assert.Empty(view.children.OfType<ToolPanel>());

        // opened again, its + offers New Section; a rectangle picked there is the design's section and the panel closes
        tap(sliders);
        library = view.children.OfType<ToolPanel>().Single().children.OfType<CrossSectionsView>().Single();
        Finger.tap(library.children.OfType<RoundButtonUIViewEx>().Single(b => b.text == "+"));
        Assert.Equal((false, "New Section"), (library.maybeCreatePanel.hidden, library.maybeCreatePanel.children.OfType<SimpleNavigationTopToolbar>().Single().title));
        var rectangle = new beamer.model.crosssection.RectangularSolidCrossSection().renderHint;
        // The row is found by the render hint a new solid rectangle carries, and its cell is
        // tapped.
        Finger.tap(library.maybeCreatePanel.list.Cells[Array.IndexOf(library.maybeCreatePanel.list.Rows, rectangle)]);
        Assert.Equal(rectangle, ((BeamAnalysisFile)view.controller.model.design).crossSection.renderHint);
        Assert.Empty(view.children.OfType<ToolPanel>());
    }

    [Fact]
    public void the_toolbars_settings_button_opens_the_tool_panel_on_the_settings() {
        var view = open();
        var toolbar = view.children.OfType<DesignViewTopToolbar>().Single();

        tap(toolbar.children.OfType<RoundButtonUIViewEx>().Single(b => b.text == "Settings"));
        var panel = view.children.OfType<ToolPanel>().Single();
        Assert.False(panel.children.OfType<SettingsView>().Single().hidden);
        Assert.True(panel.children.OfType<CrossSectionsView>().Single().hidden);
    }

    [Fact]
    public void the_toolbars_undo_takes_back_an_edit_and_save_keeps_the_design_on_the_device() {
        var view = open();
        var toolbar = view.children.OfType<DesignViewTopToolbar>().Single();
        RoundButtonUIViewEx button(string caption) => toolbar.children.OfType<RoundButtonUIViewEx>().Single(b => b.text == caption);
        var controller = view.controller;

        // An edit committed this way goes into the undo history.
        controller.confirmCommitEditCommands("Edit Length", () => ((BeamAnalysisFile)controller.model.design).beamLength = m(8));
        tap(button("Save"));
        var id = ((BeamAnalysisFile)controller.model.design).id;
        design_handle stored = null;
        // Read from the store through a new user context, so 8 m is what Save wrote, not the open
        // model.
        user_context.daos["beam-analysis"].type_iterator.beam_from_handle(new user_context(), "beam-analysis", id).subscribe(h => stored = h, e => throw e);
        Assert.Equal(8, ((BeamAnalysisFile)stored.analysisModel.load()).beamLength.Value.value);

        tap(button("Undo"));
        // Undo still works after Save and takes the open design back to 6 m.
        Assert.Equal(6, ((BeamAnalysisFile)controller.model.design).beamLength.Value.value);
        tap(button("Redo"));
        Assert.Equal(8, ((BeamAnalysisFile)controller.model.design).beamLength.Value.value);
    }

    [Fact]
    public void a_results_page_asked_for_opens_the_results_panel_on_it_in_the_input_column_and_closing_it_takes_the_panel_away() {
        var view = open();

        view.controller.displayResultsPage("moment");
        MainLoop.run();
        var panel = view.children.OfType<ixsavo.view.design.resultspanel.ResultsPanel>().Single();
        Assert.Equal("moment", panel.currentPage);
        // The same input column the tool panel takes: x = 55 + 564 = 619, 350 wide.
        Assert.Equal(new rectangle(619, 70, 350, 1296), panel.frame);

        view.controller.closeResultsPage();
        MainLoop.run();
        Assert.Empty(view.children.OfType<ixsavo.view.design.resultspanel.ResultsPanel>());
    }
}
