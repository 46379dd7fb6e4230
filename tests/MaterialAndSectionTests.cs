using System;
using System.Collections.Generic;
using System.Linq;
using CoreGraphics;
using Foundation;
using UIKit;
using ixsavo.model.design;
using ixsavo.view.components;
using ixsavo.view.crosssections;
using ixsavo.view.crosssections.library;
using ixsavo.view.crosssections.summary;
using ixsavo.view.design;
using ixsavo.view.design.cards;
using ixsavo.view.design.editor;
using ixsavo.view.design.geometrycard;
using ixsavo.view.design.materialcard;
using ixsavo.view.design.shapeeditor;
using ixsavo.view.home;
using ixsavo.view.material;
using ixtaro.numerics;
using jalrofen.app;
using jalrofen.view;
using Xunit;

/// The design's material, section and method as a user sets them on a new Simply Supported Beam (20 ft, W14X22, 1 kip/ft
/// live load, ASD, a material with no strengths).
public class MaterialAndSectionTests {
    static UINavigationController navigation => (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;
    static IPortableController top => ((NativeIosController)navigation.TopViewController).portableController;
    /// <summary>
    /// Walks the view tree parent first. A view whose `children` is not an IPortableView array
    /// counts as a leaf.
    /// </summary>
    static IEnumerable<IPortableView> all(IPortableView v) => ((dynamic)v).children is IPortableView[] c ? c.SelectMany(all).Prepend(v) : new[] { v };
    /// <summary>
    /// Single throws when no view of the type is found or more than one is, so each call also
    /// asserts uniqueness.
    /// </summary>
    static T one<T>(IPortableView v) => all(v).OfType<T>().Single();
    static DetailsPropertyView row(Card card, int i) => card.children.OfType<DetailsPropertyView>().ElementAt(i);
    static string caption(Card card) => card.children.OfType<DesignationNamePropertyView>().Single().caption;

    /// Runs the app until the condition holds (the design's calculation comes back on a timer).
    static void settle(Func<bool> done) { for (var i = 0; i < 300 && !done(); i++) { MainLoop.run(); System.Threading.Thread.Sleep(10); } }

    /// The template's beam made from its card at home and opened with Edit, its checks shown.
    internal static DesignView openNewBeam() {
        var home = HomeScreenTests.openHome();
        var list = HomeScreenTests.cards(home);
        var dao = user_context.daos["beam-analysis"];
        // Ids taken before the template is tapped, so the one id not among them is the beam the
        // tap made.
        var before = dao.all(null).Select(h => h.info.id).ToHashSet();
        Finger.tap(HomeCardListTests.templates<BeamTemplateCard>(list).Single(c => c.cardTitle == "Simply Supported Beam"));
        // Single fails if the tap stored no design or more than one.
        Finger.tap(HomeScreenTests.reach(list, "beam-analysis", dao.all(null).Single(h => !before.Contains(h.info.id)).info.id));
        Finger.tap(home.children.OfType<HomeTopRightToolbar>().Single().editButton);
        var view = Assert.IsType<DesignViewActivity>(top).view;
        // The first diagrams update carries the results that the tests read.
        settle(() => view.controller.latestDiagramsUpdate != null);
        return view;
    }

    /// The new beam taken off the device again.
    internal static void forget(DesignView v) => user_context.daos["beam-analysis"].delete_by_id(design(v).id);

    static DesignContentScrollView content(DesignView v) => v.children.OfType<DesignContentScrollView>().Single();
    static BeamAnalysisFile design(DesignView v) => (BeamAnalysisFile)v.controller.model.design;

    /// The material card's library, the steel of that standard and grade tapped, then Select.
    static void pickSteel(DesignView v, string standard, string grade) {
        // The material card's only round button opens the library.
        Finger.tap(one<MaterialCard>(content(v)).children.OfType<RoundButtonUIViewEx>().Single());
        var library = Assert.IsType<MaterialLibraryController>(top).view;
        var list = one<MaterialListView>(library);
        // Rows and Cells are taken to share one order. A standard and grade with no row gives
        // index −1.
        Finger.tap(list.Cells[Array.FindIndex(list.Rows, r => r.record.standardName == standard && r.record.name == grade)]);
        Finger.tap(one<MenuButton>(library.children.OfType<ixsavo.view.material.summary.MaterialSummaryView>().Single()));
        // Row 2 leaving "N/A" shows the calculation has run again with the picked steel's
        // strengths.
        settle(() => row(one<FlexureResultsCard>(content(v)), 2).valueLabel.text != "N/A");
    }

    [Fact]
    public void a_steel_picked_in_the_material_library_shows_on_the_material_card_and_the_checks_give_ratios() {
        var v = openNewBeam();
        var flexure = one<FlexureResultsCard>(content(v));
        // With no strengths the checks cannot run, so they show "N/A".
        Assert.Equal(("Custom material", "N/A", "N/A"), (caption(one<MaterialCard>(content(v))), row(flexure, 0).valueLabel.text, row(flexure, 2).valueLabel.text));

        pickSteel(v, "A572", "GR65");

        Assert.IsType<DesignViewActivity>(top);
        Assert.Equal("A572 GR65", caption(one<MaterialCard>(content(v))));
        Assert.Equal(65, design(v).material.yieldStrength.Value.convertTo(PressureUnits.Ksi.key).value, 9);
        Assert.DoesNotContain("N/A", new[] { 0, 1, 2 }.Select(i => row(flexure, i).valueLabel.text));
        // AISC F2-4, W14X22 unbraced over its 20 ft span (Cb = 1): Lb/rts = 240 / √(√(Iy Cw) / Sx) with Iy = 7.00 in⁴, Cw = 314 in⁶,
        // Sx = 29.0 in³; Fcr = π²E/(Lb/rts)² √(1 + 0.078 J/(Sx h0) (Lb/rts)²) with J = 0.208 in⁴, h0 = d − tf = 13.365 in: 12.68 ksi;
        // Mn/Ω = Fcr Sx / 1.67 = 220.2 kip·in = 24.88 kN·m, under wL²/8 = 50 kip·ft = 67.79 kN·m: a ratio of 2.72
        var slenderness = 240 / Math.Sqrt(Math.Sqrt(7.00 * 314) / 29.0);
        // 13.7 − 0.335 is d − tf = 13.365 in, and E is 29000 ksi.
        var Fcr = Math.PI * Math.PI * 29000 / (slenderness * slenderness) * Math.Sqrt(1 + 0.078 * 0.208 / (29.0 * (13.7 - 0.335)) * slenderness * slenderness);
        var results = v.controller.latestDiagramsUpdate.Value.results;
        // 112.98483 turns kip·in into N·m: 220.2 kip·in ≈ 24878 N·m. The tolerance is 0.2% of
        // that.
        Assert.Equal(Fcr * 29.0 / 1.67 * 112.98483, results.flexure_bending_s.result.Value, 24878 * 0.002);
        // 50 kip·ft × 1355.818 N·m per kip·ft = 67790.9 N·m, the demand.
        Assert.Equal(67790.9, results.flexure_bending_IS.result.Value, 1);
        // The ratio is demand over capacity, about 2.72.
        Assert.Equal(67790.9 / results.flexure_bending_s.result.Value, results.flexure_bending_ff.result.Value, 1e-3);
        // Deleted so later tests find the same designs at home.
        forget(v);
    }

    [Fact]
    public void switching_to_LRFD_in_the_settings_changes_the_combinations_and_the_ratios() {
        var v = openNewBeam();
        pickSteel(v, "A572", "GR65");
        string[] combinations() => all(content(v)).OfType<CombinationCard>().Select(c => c.model.key.Item1).ToArray();
        var asd = v.controller.latestDiagramsUpdate.Value.results;
        // Under ASD the live load is combined as L and 0.75L.
        Assert.Equal(new[] { "L", "0.75L" }, combinations());

        Finger.tap(all(v.children.OfType<DesignViewTopToolbar>().Single()).OfType<RoundButtonUIViewEx>().Single(b => b.text == "Settings"));
        var methods = one<DesignMethodView>(one<ToolPanel>(v));
        Finger.tap(all(methods).OfType<DesignationNamePropertyView>().Single(d => d.caption == "US LRFD"));
        // The recalculation comes on a timer, so the wait lasts until the combinations change.
        settle(() => combinations().SequenceEqual(new[] { "1.6L", "L" }));

        Assert.Equal("LRFD", design(v).designMethod);
        Assert.Equal(new[] { "1.6L", "L" }, combinations());
        var lrfd = v.controller.latestDiagramsUpdate.Value.results;
        // φ = 0.9 for Ω = 1.67 and 1.6 × 50 kip·ft: the flexure ratio goes from 2.72 to 2.72 × 1.6 / (0.9 × 1.67) = 2.90
        Assert.Equal(asd.flexure_bending_ff.result.Value * 1.6 / (0.9 * 1.67), lrfd.flexure_bending_ff.result.Value, 1e-3);
        // The shear demand scales by the 1.6 factor alone.
        Assert.Equal(1.6 * asd.shear_IS.result.Value, lrfd.shear_IS.result.Value, 1);
        forget(v);
    }

    [Fact]
    public void a_section_picked_from_the_section_cards_library_replaces_the_designs_section() {
        var v = openNewBeam();
        var geometry = one<GeometryCardView>(content(v));
        Assert.Equal("W14X22", caption(geometry));

        Finger.tap(geometry.children.OfType<RoundButtonUIViewEx>().Single());
        var library = Assert.IsType<CrossSectionsActivity>(top).view;
        // The tab at index 1 is the one whose list holds W16X26.
        Finger.tap(all(library).OfType<CrossSectionTabIcon>().ElementAt(1));
        Finger.tap(library.listView.Cells[Array.FindIndex(library.listView.Rows, s => s.designationId == "W16X26")]);
        Finger.tap(one<MenuButton>(library.summaryView));

        Assert.IsType<DesignViewActivity>(top);
        // Ix 301 in⁴, rounded to 6 places, matches the Manual's value.
        Assert.Equal(("W16X26", 301), (design(v).crossSection.reference?.designationId, Math.Round(design(v).crossSection.momentOfInertia.convertTo(InertiaUnits.Inch.key).value, 6)));
        Assert.Equal("W16X26", caption(geometry));
        var (g, drawn) = RecordingGraphics.create();
        // Drawing the inputs onto the recorder yields the texts they show.
        foreach (var input in geometry.children.OfType<ixsavo.view.design.numpad.ValueWithUnitsInputView>()) input.draw(g);
        // A, I, Ix, Iy, rx, ry, Zx, Zy, Sx, Sy in m: the Manual's A 7.68 in², Ix 301 in⁴, Iy 9.59 in⁴, ry 1.12 in, Zy 5.48 in³, Sx 38.4 in³
        var shown = drawn.texts.Select(t => double.Parse(t.Trim().Split(' ')[0], System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        // Each entry is (index in shown, Manual value in inches, power of length). For example
        // 7.68 in² × 0.0254² = 4.955e-3 m².
        var manual = new[] { (0, 7.68, 2), (2, 301, 4), (3, 9.59, 4), (5, 1.12, 1), (7, 5.48, 3), (8, 38.4, 3) };
        // Within 0.5% of the Manual.
        Assert.All(manual, m => Assert.Equal(1, shown[m.Item1] / (m.Item2 * Math.Pow(0.0254, m.Item3)), 0.005));
        forget(v);
    }

    [Fact]
    public void a_rectangles_depth_typed_in_the_section_editor_changes_its_properties_and_a_turn_bends_it_the_other_way() {
        var v = openNewBeam();
        Finger.tap(one<GeometryCardView>(content(v)).children.OfType<RoundButtonUIViewEx>().Single());
        var library = Assert.IsType<CrossSectionsActivity>(top).view;
        Finger.tap(library.children.OfType<RoundButtonUIViewEx>().Single(b => b.text == "+"));
        var templates = library.maybeCreatePanel.list;
        // The rectangle template's row is found by its renderHint, which relies on that value's
        // equality.
        Finger.tap(templates.Cells[Array.IndexOf(templates.Rows, new beamer.model.crosssection.RectangularSolidCrossSection().renderHint)]);
        Assert.IsType<DesignViewActivity>(top);

        var editor = one<CrossSectionEditCard>(content(v));
        // The scroll brings the editor on screen so the tap lands on it.
        Finger.scroll(300, 500, Finger.centre(editor).Y - 500);
        // A private field read by reflection, so renaming `labels` breaks this line.
        var depth = ((Dictionary<string, CrossSectionLabelController>)typeof(CrossSectionEditCard).GetField("labels", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(editor))["depth"];
        // The label's bounds are in the editor's frame. Null converts the point to the window for
        // the tap.
        var at = ((UIView)editor.nativeView).ConvertPointToView(new CGPoint(depth.bounds.x + 20, depth.bounds.y + 12), null);
        Finger.tap(at.X, at.Y);
        // the new rectangle is 0.5 in wide; 4 in typed, in the units its depth label shows
        var typed = Math.Round(value_with_units.fromDouble(4, LengthUnits.Inch.key).convertTo(depth.MarkerValue.units).value, 6);
        // The number is typed one character at a time, as keys would insert it.
        foreach (var key in typed.ToString(System.Globalization.CultureInfo.InvariantCulture)) ((UITextField)one<PortableTextBox>(editor).nativeView).InsertText(key.ToString());
        // Lets the edit reach the design's cross section.
        MainLoop.run();

        double b = 0.5, h = value_with_units.fromDouble(typed, depth.MarkerValue.units).convertTo(LengthUnits.Inch.key).value;
        double I() => design(v).crossSection.momentOfInertia.convertTo(InertiaUnits.Inch.key).value;
        Assert.Equal(4, h, 6);
        // 0.5 × 4³ / 12 = 2.667 in⁴.
        Assert.Equal(b * h * h * h / 12, I(), 6);   // 2.667 in⁴
        Assert.Equal(b * h, design(v).crossSection.area.convertTo(AreaUnits.Inch.key).value, 6);

        var corner = Finger.centre(editor);
        Finger.tap(corner.X + 250, corner.Y - 150); // a touch beside the text field ends the typing
        // No text box remains once the typing has ended.
        Assert.Empty(all(editor).OfType<PortableTextBox>());
        // The editor's only round button turns the section by 90°.
        Finger.tap(editor.children.OfType<RoundButtonUIViewEx>().Single());
        Assert.Equal(90, design(v).crossSection.reference.Value.rotation);
        // Turned, 4 × 0.5³ / 12 = 0.0417 in⁴.
        Assert.Equal(h * b * b * b / 12, I(), 6);   // 0.0417 in⁴ about its width
        forget(v);
    }

    [Fact]
    public void the_deflection_card_shows_its_limit_and_the_deflection_check_against_it() {
        var v = openNewBeam();
        var card = one<DeflectionCard>(content(v));
        var (g, drawn) = RecordingGraphics.create();
        foreach (var input in card.children.OfType<ixsavo.view.design.numpad.ValueWithUnitsInputView>()) input.draw(g);
        // The limit's divisor L/360 shows as "360.0".
        Assert.Contains(drawn.texts, text => text.Trim() == "360.0");

        // 5wL⁴/(384EI) = 5 × 1/12 kip/in × (240 in)⁴ / (384 × 29000 ksi × 199 in⁴) = 0.624 in, against L/360 = 0.667 in: 0.936
        var results = v.controller.latestDiagramsUpdate.Value.results;
        // Results are in m. L/360 = 240 in / 360 = 0.6667 in.
        Assert.Equal(0.6667, value_with_units.fromDouble(results.deflection_fs.result.Value, LengthUnits.Meter.key).convertTo(LengthUnits.Inch.key).value, 4);
        Assert.Equal(0.6238, value_with_units.fromDouble(results.deflection_IS.result.Value, LengthUnits.Meter.key).convertTo(LengthUnits.Inch.key).value, 3);
        // 0.6238 / 0.6667 = 0.936.
        Assert.Equal(0.936, results.deflection_ff.result.Value, 3);
        Assert.DoesNotContain("N/A", new[] { 0, 1, 2 }.Select(i => row(card, i).valueLabel.text));
        forget(v);
    }
}
