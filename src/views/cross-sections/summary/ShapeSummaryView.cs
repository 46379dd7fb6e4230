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

    theme selectButtonTheme {
      get {
        var result = currentTheme;

        result.borderColor = currentTheme.colors.transparent;
        result.mutedBorderColor = currentTheme.colors.transparent;
        result.secondaryBorderColor = currentTheme.colors.transparent;

        return result;
      }
    }

    theme currentTheme;
    public theme theme {
      set {
        currentTheme = value;
        shapeSummaryDiagramView.theme = value;
        toolbarView.theme = value;
      }
    }

    bool disablePreview => currentUserContext == mobile_context.Instance;
    bool singleInertiaButton => inertias_panel.use_rotated_inertia_in_composite;

    bool safeAreaEnabled;
    public bool enableSafeArea { set { safeAreaEnabled = value; } }

    public override void create() {
      add(shapeSummaryDiagramView = new ShapeSummaryDiagramView {
        ShowCentroid = false,
        ShowAxesLabels = false,
        ShowAxesBase = backend.show_axes_base,
        CanSelectionExtendBeyondBounds = false,
        CanZoom = false,
        EnableTransparency = true
      });

      selectButton = new MenuButton {
        layer = ((IPortableView portableView,
                  double x,
                  double y,
                  double width,
                  double height) => portableView.layer?.Invoke(portableView, x, y, width, height)),
        cacheWhenPossible = false,
        useIntermediateBuffer = false,
        layout = (portableView, comp, compWidth, compHeight) => comp.AtComponent(portableView, 0.0, 1.0, 0.0, 1.0),
        theme = selectButtonTheme,
        TopBarButtonType = MenuButton.button_type.Label,
        Items = "䷤䷍䷤䷚䷤䷸䷤䷣䷤䷹䷤䷑䷤䷬䷤䷔䷤䷮䷤䷞䷤䷪"
            .Select(x => char.ConvertFromUtf32(x))
            .Concat(
                disablePreview
                    ? new string[] { }
                    : new string[] { "👁", }
            )
            .Concat(new[] { "設", "✎" }).ToArray(),
        TextFunc = text => beamer.model.db.named_property_map.localized_display_strings.TryGetValue(text, out var
            _text) ? _text : text
      };

      selectButton.ShapeSelected = (selected => {
        if (selected is int i && i <= 8) {
          userContext = mobile_context.Instance;
        } else if(disablePreview
            ? selected is int j && j <= 12
            : selected is int j2 && j2 <= 13) {
          userContext = desktop_context.Instance;
        }
      });

      add(selectButton);

      add(propertiesView = new ShapeSummaryPropertiesView { });

      selectButton.recycle();

      add(toolbar = new components.SimpleNavigationTopToolbar {
        theme = backend.theme,
        backText = "Back",
        forwardText = null,
        recycled = selectButton.recycled
      });

      shapeSummaryDiagramView.recycle();
    }

    public override void style() {
      propertiesView.widthToHeight_Ratio = backend.React < (backend.ReferenceWidthToHeight_Ratio * 1.5) ? 1.12 : 4;
      selectButton.topBarTheme.verticalAlignment =
          propertiesView.widthToHeight_Ratio == 1f ? vertical.middle : vertical.bottom;
      propertiesView.style();
    }

    public override void LayoutSubviews() {
      toolbarView.frame = BoundsRect.withHeight(44);
      shapeSummaryDiagramView.frame = toolbarView.frame.atBottomEdge(shapeSummaryDiagramView.fixedHeight);
      propertiesView.frame = frame.withY((bool)currentUserContext ? frame.bottom : shapeSummaryDiagramView.frame.bottom, frame.height * 0.4);
      propertiesView.safeAreaInset = safeAreaEnabled;
      if (propertiesView.frame.height >= 1) propertiesView.LayoutSubviews();
    }

    public void receiveProps(ShapeInfo maybeShape) {
      latestModel = maybeShape;

      if (maybeShape is ShapeInfo model) {
        propertiesView.receiveProps(model);
      }
    }

    public void receivePropsAndRefreshView(
        jalrofen.app.number_display_formatting notation, LightweightUserUnitsFacade units,
        bool resetRotation) {
      if (latestShape is ShapeInfo shape) {
        shapeSummaryDiagramView.receiveProps(shape,
            watchinator.sweet_spot(currentUserContext), isSummaryView: true);
      }

      propertiesView.receiveProps(notation, units, latestShape);
      propertiesView.LayoutSubviews();
    }

    public override void wireEvents() {
      base.wireEvents();
      toolbarView.backNavigation += () => backend.dismiss(new { });
    }

    public override void unwireEvents() {
      base.unwireEvents();
    }

    public override void onUpdateViewModel() {
      propertiesView.latestModel = latestShape;
      propertiesView.LayoutSubviews();
    }

    void onPropertyButtonPressed(IPortableView view) => handlePropertyButtonSelection(null);
  }
}
