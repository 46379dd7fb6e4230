using System.Collections.Generic;
using System.Linq;
using CoreGraphics;
using Foundation;
using UIKit;
using ixsavo.view.crosssections;
using ixsavo.view.crosssections.library;
using ixsavo.view.crosssections.summary;
using ixsavo.view.material;
using ixsavo.view.material.summary;
using jalrofen.app;
using jalrofen.view;
using Xunit;

public class LibraryTests {
    static IEnumerable<IPortableView> descendants(IPortableView view) =>
        ((dynamic)view).children is IPortableView[] children ? children.SelectMany(c => descendants(c).Prepend(c)) : Enumerable.Empty<IPortableView>();

    static T top<T>() where T : class, IPortableController =>
        (T)((NativeIosController)((UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController).TopViewController).portableController;

    static void tap(UIView native) {
        // A touch 5 points inside the view's own corner, delivered as began then ended, as a short
        // tap.
        var at = new NSSet(new UITouch(native, new CGPoint(5, 5), new CGPoint(5, 5)));
        native.TouchesBegan(at, new UIEvent());
        native.TouchesEnded(at, new UIEvent());
        MainLoop.run();
    }

    static CrossSectionsView libraryOnTheIShapesTab() {
        AppStart.ensureStarted();
        Platform.Current.UIFramework.pushp<CrossSectionsActivity>(default, null, default);
        MainLoop.run();
        var view = top<CrossSectionsActivity>().view;
        // The tab is picked by its position among the tab icons, so reordering the tabs changes
        // which one this is.
        tap((UIView)descendants(view).OfType<CrossSectionTabIcon>().ElementAt(1).nativeView);
        return view;
    }

    [Fact]
    public void the_cross_section_library_lists_the_shapes_of_a_tab_and_narrows_them_by_a_search() {
        var view = libraryOnTheIShapesTab();
        // Expected in this order; the shape list is compared as a sequence.
        Assert.Equal(new[] { "W8X31", "W10X33", "W12X26", "W14X22", "W16X26", "W18X35" }, view.listView.Rows.Select(s => s.designationId));

        var searchBar = (NativeIosSearchBar)descendants(view).OfType<PortableSearchBar>().Single().nativeView;
        searchBar.SearchTextField.InsertText("W1");
        MainLoop.run();

        // W8X31 is the only shape without "W1" in its designation.
        Assert.Equal(new[] { "W10X33", "W12X26", "W14X22", "W16X26", "W18X35" }, view.listView.Rows.Select(s => s.designationId));
        // Cells of filtered-out rows stay but are hidden, so only visible cells are counted.
        Assert.Equal(5, view.listView.Cells.Count(c => !c.hidden));
    }

    [Fact]
    public void selecting_a_shape_shows_its_section_and_its_properties() {
        var view = libraryOnTheIShapesTab();
        // Index 3 is W14X22 in the unfiltered order above.
        tap((UIView)view.listView.Cells[3].nativeView);

        var summary = view.summaryView;
        Assert.False(summary.hidden);
        var rows = descendants(summary).OfType<PropertyView>().ToDictionary(p => p.caption, p => p.description);
        Assert.Contains("W14X22", rows.Keys);
        Assert.Equal("0.00008283 m⁴", rows["inertia_xx"]);
        Assert.NotEmpty(summary.shapeSummaryDiagramView.crossSectionView.BeamSprite.referenceRasterizedPath);
    }

    [Fact]
    public void the_material_library_lists_the_chosen_category_narrows_it_by_a_search_and_shows_a_material() {
        AppStart.ensureStarted();
        Platform.Current.UIFramework.pushp<MaterialLibraryController>(default, null, default);
        MainLoop.run();
        var view = top<MaterialLibraryController>().view;
        var list = descendants(view).OfType<MaterialListView>().Single();
        Assert.Contains(list.Rows, row => row.label == "S235JR");
        Assert.All(list.Rows, row => Assert.Equal("steel", row.categoryKey));

        // Categories are picked by child index, so reordering the view's children changes which
        // category is tapped.
        tap((UIView)view.children[3].nativeView);
        Assert.NotEmpty(list.Rows);
        Assert.All(list.Rows, row => Assert.Equal("wood", row.categoryKey));

        tap((UIView)view.children[2].nativeView);
        ((NativeIosSearchBar)descendants(view).OfType<PortableSearchBar>().Single().nativeView).SearchTextField.InsertText("S235");
        System.Threading.Thread.Sleep(400); // the search waits out the throttle the category change started
        MainLoop.run();
        // Distinct, since the search may leave several rows with the same label.
        Assert.Equal(new[] { "S235JR" }, list.Rows.Select(row => row.label).Distinct());

        tap((UIView)list.Cells[0].nativeView);
        var summary = descendants(view).OfType<MaterialSummaryView>().Single();
        Assert.False(summary.hidden);
        var rows = descendants(summary).OfType<PropertyView>().Where(p => !p.hidden).ToDictionary(p => p.caption, p => p.description);
        Assert.Equal("2.000E+011 Pa", rows["Elastic modulus E"]);
        // With E = 2.0e11 Pa, G = E / (2(1 + ν)) = 2.0e11 / 2.6 = 7.692e10 Pa at ν = 0.3.
        Assert.Equal("7.692E+010 Pa", rows["Shear modulus G"]);
        Assert.Equal("2.350E+008 Pa", rows["Yield strength Fy"]);
        Assert.Contains("Density ρ", rows.Keys);
    }
}
