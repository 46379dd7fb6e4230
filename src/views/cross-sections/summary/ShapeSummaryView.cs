/*
 * Shows one shape as a toolbar with a back button, a diagram, a properties list and a Select
 * button at the bottom. receiveProps stores the shape, and receivePropsAndRefreshView redraws the
 * diagram and passes its rotation on to the properties list. Choosing a property in the list
 * highlights the matching dimension in the diagram. The toolbar's back action hides this view.
 */
using System.Linq;
using jalrofen.app;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using beamer.model.db;
using beamer.model.shape;
using jalrofen.view;
using ixsavo.view.components.model;
using ixsavo.view.display;
using ixsavo.view.events;
using ixsavo.view.shapes;
using static beamer.model.shape.ShapeInfo;

namespace ixsavo.view.crosssections.summary {
  /// <summary>
  /// Hierarchy: ShapeSummaryView
  /// ├─ ShapeSummaryDiagramView
  /// ├─ MenuButton (select button)
  /// └─ components.SimpleNavigationTopToolbar
  /// </summary>
  class ShapeSummaryView : PortableGroupView {
    user_context? currentUserContext;
    public user_context? userContext { set => currentUserContext = value; }

    ShapeInfo latestShape = null;
    public ShapeInfo latestModel {
      get => latestShape;
      private set => latestShape = value;
    }

    components.SimpleNavigationTopToolbar toolbarView;
    public components.SimpleNavigationTopToolbar toolbar {
      get => toolbarView;
      private set => toolbarView = value;
    }

    ShapeSummaryPropertiesView propertiesView;
    public ShapeSummaryDiagramView shapeSummaryDiagramView;
    public MenuButton selectButton;        // The "selection" menu button, not the buttons *in* the menu.

    /// <summary>
    /// Styling for the Select button: the current theme with its three border colors set to
    /// transparent.
    /// </summary>
    theme selectButtonTheme {
      get {
        var result = currentTheme;

        result.borderColor = currentTheme.colors.transparent;
        result.mutedBorderColor = currentTheme.colors.transparent;
        result.secondaryBorderColor = currentTheme.colors.transparent;

        return result;
      }
    }

    theme currentTheme = jalrofen.core.config.theme.current;
    public theme theme {
      // Forwards the theme to the diagram and the toolbar, so it can only be set after create has
      // built them.
      set {
        currentTheme = value;
        shapeSummaryDiagramView.theme = value;
        toolbarView.theme = value;
      }
    }

    bool disablePreview => currentUserContext == mobile_context.Instance;
    bool singleInertiaButton => false;

    bool safeAreaEnabled;
    public bool enableSafeArea { set { safeAreaEnabled = value; } }

    public override void create() {
      add(shapeSummaryDiagramView = new ShapeSummaryDiagramView {
        ShowCentroid = false,
        ShowAxesLabels = false,
        ShowAxesBase = true,
        CanSelectionExtendBeyondBounds = false,
        CanZoom = false,
        EnableTransparency = true
      });

      selectButton = new MenuButton {
        Caption = "Select",
        centered = true,
      };

      add(selectButton);

      add(propertiesView = new ShapeSummaryPropertiesView { });

      add(toolbar = new components.SimpleNavigationTopToolbar {
        theme = currentTheme,
        backButtonCaptionOverride = "Back",
        enableBackButton = true,
      });

      shapeSummaryDiagramView.recycle();
    }

    public override void style() {
      selectButton.style(selectButtonTheme, stylesheet.Default);
      toolbarView.style();
      propertiesView.style();
    }

    public override void LayoutSubviews() {
      // From top to bottom: the toolbar is 44 high, then the diagram at its fixed height, then the
      // properties list. The button sits 52 above the bottom edge and is inset 8 on each side.
      toolbarView.frame = BoundsRect.withHeight(44);
      shapeSummaryDiagramView.frame = BoundsRect.withY(toolbarView.frame.bottom, shapeSummaryDiagramView.fixedHeight);
      selectButton.frame = BoundsRect.withY(height - 52, 44).inset(8, 0);
      // The properties list fills the gap down to 8 above the button, clamped at 0. For example, a
      // 600-high view with a 250-high diagram gives 548 - 8 - 294 = 246.
      propertiesView.frame = BoundsRect.withY(shapeSummaryDiagramView.frame.bottom, System.Math.Max(0, selectButton.frame.top - 8 - shapeSummaryDiagramView.frame.bottom));
      propertiesView.enableSafeArea = safeAreaEnabled;
      // A collapsed list, under 1 high, is not laid out.
      if (propertiesView.frame.height >= 1) propertiesView.LayoutSubviews();
    }

    public void receiveProps(ShapeInfo maybeShape) {
      // latestModel also takes nulls, but the properties list keeps its previous shape until
      // onUpdateViewModel pushes latestShape.
      latestModel = maybeShape;

      if (maybeShape is ShapeInfo model) {
        propertiesView.latestModel = model;
      }
    }

    public void receivePropsAndRefreshView(
        jalrofen.app.number_display_formatting notation, LightweightUserUnitsFacade units,
        bool resetRotation) {
      if (latestShape is ShapeInfo shape) {
        // When resetRotation is set, 0 is passed for the rotation; otherwise null is passed.
        shapeSummaryDiagramView.updateViewWithModel(shape.model,
            resetRotation ? 0 : (int?)null, shape.material, notation, units);
      }

      // Runs after the diagram update, so the properties receive the rotation that update left. It
      // also runs when latestShape is null.
      propertiesView.receiveProps(latestShape, shapeSummaryDiagramView.rotation, notation, units);
      propertiesView.LayoutSubviews();
    }

    public override void wireEvents() {
      base.wireEvents();
      // Back is tied to hide and property choices to the diagram highlight, and then each child is
      // wired. unwireEvents clears both handlers.
      toolbarView.onGoBack = hide;
      propertiesView.ButtonSelectionHandler = handlePropertyButtonSelection;
      foreach (var child in new IPortableView[] { toolbarView, shapeSummaryDiagramView, selectButton, propertiesView }) child.wireEvents();
    }

    public override void unwireEvents() {
      base.unwireEvents();
      toolbarView.onGoBack = null;
      propertiesView.ButtonSelectionHandler = null;
      foreach (var child in new IPortableView[] { toolbarView, shapeSummaryDiagramView, selectButton, propertiesView }) child.unwireEvents();
    }

    public override void onUpdateViewModel() {
      propertiesView.latestModel = latestShape;
      propertiesView.LayoutSubviews();
    }

    /// <summary>
    /// Forwards null as the property key, whichever view was pressed.
    /// </summary>
    void onPropertyButtonPressed(IPortableView view) => handlePropertyButtonSelection(null);

    /// <summary>The diagram highlights the dimension of the property selected in the list.</summary>
    void handlePropertyButtonSelection(shape_property_key? key) => shapeSummaryDiagramView.highlightSelectedColumn(key);
  }
}
