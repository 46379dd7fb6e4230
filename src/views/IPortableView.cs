using jalrofen.drawing;
using jalrofen.vectors;

namespace jalrofen.view
{
    /// <summary>
    /// A view of the portable view framework: laid out and painted in portable code, shown through the
    /// native view that the platform's UIFramework creates for it.
    /// </summary>
    interface IPortableView
    {
        INativeView nativeView { get; }
        INativeView native();
        IPortableView Parent { get; set; }
        rectangle frame { get; set; }
        double columnWidth { get; set; }
        bool hidden { get; set; }
        /// <summary>What the view's back button does, where it has one.</summary>
        System.Action onBackButton { set; }

        void addSubview(IPortableView view);
        void removeSubview(IPortableView view);
        void BringSubviewToFront(IPortableView view);
        /// <summary>Told by the parent that adds or removes the view.</summary>
        void movedTo(IPortableView parent);
        void touched(touch_phase phase, touch_args args);

        void create();
        void createIfNeeded();
        void style();
        void wireEvents();
        void unwireEvents();
        void LayoutSubviews();
        void relayout();
        void safeRelayout();
        void invalidate();
        void draw(IGraphics g);
        view_bindings bindings();
        Vector preferredSize(double width, double height, IGraphics g);
        void onClearPortableFocus(FocusableView sender);
        void descendantDidResign(FocusableView sender);
        void requestClearViewAndSubviewsOfInteraction(System.Func<FocusableView, bool> filter);
        /// <summary>This view and every focusable one below it give up their interaction.</summary>
        void requestClearInteractionFocus() => requestClearViewAndSubviewsOfInteraction(_ => true);
    }

    /// <summary>What a native view hands its input events to.</summary>
    record struct view_bindings(object input);

    enum touch_phase { began, moved, ended, cancelled }
}
