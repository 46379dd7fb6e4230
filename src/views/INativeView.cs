using System;
using System.Threading.Tasks;
using jalrofen.drawing;
using jalrofen.vectors;

namespace jalrofen.view
{
    /// <summary>The platform's view behind a portable view: created by IUIFramework.createNativeView.</summary>
    interface INativeView
    {
        IPortableView portableView { set; }
        double alpha { set; }
        bool hidden { set; }
        rectangle frame { set; }
        color backgroundColor { set; }
        bool isAnimating { set; }
        bool isMeasuring { set; }
        bool acceptKeyboardEvents { set; }
        INativeView[] subviews { get; }
        /// <summary>Set while the view's portable subviews' events are wired through it (NativeViewHelper); the native views keep no state for it.</summary>
        bool virtuallyWiredEvents { set { } }

        /// <summary>The platform object itself (a UIView on iOS).</summary>
        object self => this;

        void create();
        void destroy();
        void wireEvents();
        void unwireEvents();
        void invalidate();
        void relayout();
        void addSubviews(INativeView[] views);
        void removeSubview(INativeView view);
        void performHapticFeedback(HapticFeedback strength);
    }

    interface IPlainNativeView : INativeView { }

    interface IPlainNativeGroupView : IPlainNativeView { }

    /// <summary>A native view that holds its portable view strongly (table cells, reused views).</summary>
    interface IStrongReferenceNativeView : INativeView, IStrongReferenceView { object IStrongReferenceView.obj => self; }

    /// <summary>A view that holds an object strongly: a strong reference native view, the platform view itself.</summary>
    interface IStrongReferenceView { object obj { get; } }

    interface INativeLabel : INativeView
    {
        bool adjustsFontSizeToFitWidth { set; }
        PTextAlignment textAlignment { set; }
    }

    interface INativeTextBox : INativeView
    {
        string text { set; }
        color foreground { set; }
        Font font { set; }
        string placeholder { set; }
        color placeholderColor { set; }
        Action<string> onValueChanged { set; }
    }

    interface INativeTextView : INativeTextBox
    {
        bool editable { set; }
    }

    interface INativeSearchBar : INativeView
    {
        string text { set; }
        color foreground { set; }
        string placeholderText { set; }
        color placeholderColor { set; }
    }

    interface INativeScrollView : INativeView
    {
        bool adjustForKeyboard { set; }
        Action<IPortableView> Scrolled { set; }
        Vector contentSize { set; }
        Vector contentOffset { get; }
        bool scrollEnabled { set; }
        void SetContentOffset(Vector offset, bool animated, bool publishEvents);
    }

    interface INativeHorizontalScrollView : INativeScrollView
    {
        bool pagingEnabled { set; }
        bool showsHorizontalScrollIndicator { set; }
        bool showsVerticalScrollIndicator { set; }
    }

    interface INativePageControl : INativeView
    {
        int pages { set; }
        int currentPage { set; }
        Vector requiredSize { get; }
        color color { set; }
        color currentPageColor { set; }
        Action valueChanged { set; }
    }

    /// <summary>A page of a pager view.</summary>
    interface IScrollTabPage { }

    interface INativeViewPagerView : INativeView
    {
        Action<IPortableView> scrolled { set; }
        Action<IPortableView> UserInteracted { set; }
        void setPages(IScrollTabPage[] pages);
        void scrollToPage(IScrollTabPage page, bool animated);
    }

    /// <summary>What createNativeView is told about the view to create; no platform needs more than the type yet.</summary>
    interface INativeViewFactoryArguments { }

    /// <summary>The platform's screen that hosts a portable controller (a UIViewController on iOS).</summary>
    interface INativeController
    {
        string id { get; }
        IPortableController portableController { set; }
        Action<object> popDelegateAction { set; }
        void addSubviews(INativeView[] views);
    }

    interface INativeAlert
    {
        void initialize(string text, string acceptButton);
        void initialize(string text, string acceptButton, string otherButton, string cancelButton);
        void wireEvents();
        void unwireEvents();
        Task<dialog_message_response> show();
        /// <summary>Calls the handler the next time the button of that name (any case) is pressed.</summary>
        void once(string button, Action<dialog_message_response> handler);
        /// <summary>Takes the alert off the screen.</summary>
        void close();
        /// <summary>Raised when the first button is pressed, with the response and the alert.</summary>
        event Action<dialog_message_response, INativeAlert> OnButtonZeroClickedEx;
        void dismissAlert() => close();
    }

    struct dialog_message_response
    {
        public nint buttonIndex;
        public string buttonText;
        public string text;
    }

    enum HapticFeedback
    {
        SOFT,
        RIGID,
    }
}
