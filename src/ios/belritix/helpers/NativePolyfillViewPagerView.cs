/*
 * A horizontal pager: a scroll view holds one content view per page, and a page control sits below
 * it. setPages rebuilds the scroll view for a new set of pages, and scrollToPage moves to a page.
 * The scroll view's user-scroll callback runs contentScrolledHandler, which resyncs the page
 * number, rewires the pages in view, and tells them and onContentScrolled the new offsets.
 * currentPage is the page the pager settled on and targetPage the one last asked for, so the two
 * differ while a move is under way. onCreate and then setPages must run before layout, because
 * LayoutSubviews reads both the page control and the scroll view.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Foundation;
using UIKit;

using jalrofen.drawing;
using jalrofen.config;
using jalrofen.iosdev;

namespace jalrofen.view {
    internal class NativePolyfillViewPagerView : PortablePolyfillView, INativeViewPagerView {
        /// <summary>
        /// Pages currently treated as loaded and wired with the pager. The list is rebuilt by
        /// setPages, scrollToPage and each user scroll.
        /// </summary>
        private readonly List<IScrollTabPage> loadedPages = new List<IScrollTabPage>();
        /// <summary>
        /// Extra views that are wired and unwired together with the pager. Dead ones are dropped in
        /// contentScrolledHandler, and their count is reported as pages accessible.
        /// </summary>
        private readonly HashSet<IPortableView> viewsThatNeedRefresh = new HashSet<IPortableView>();

        private int? currentPage = null;
        private int? targetPage = null;

        private PortableHorizontalScrollView scrollView;
        private PortablePageControl pageControl;

        private rectangle? lastLayoutFrame = null;
        private rectangle? lastPageControlFrame = null;

        private bool lazyLoadingDisabled;

        /// <summary>
        /// True while the requested page differs from the settled one, including when exactly one
        /// of them is null.
        /// </summary>
        public bool isTransitioning { get => (currentPage != targetPage); }

        public IScrollTabPage[] LoadedViews { get => loadedPages.ToArray(); }

        public int Count { get => scrollView?.Count ?? 0; }
        /// <summary>
        /// The page nearest the current offset: the offset divided by the page width, rounded. For
        /// example, an offset of 750 with a width of 320 gives 2.34, so page 2. Null before a
        /// scroll view exists or at zero width.
        /// </summary>
        private int? InstantaneousPage { get {
            if (scrollView == null) return null;
            if (frame.width == 0) return null;
            double fr = (double)scrollView.ContentOffset.X / frame.width;
            return (int)Math.Round(fr);
        } }

        /// <summary>
        /// How far past CurrentPage the offset lies, in page widths. An offset of 400, a width of
        /// 320 and page 1 give 0.25. The value is negative when the view is scrolled back from the
        /// settled page.
        /// </summary>
        public double FractionScrolled {
            get {
                int ip = CurrentPage;
                if (scrollView == null || frame.width == 0) return 0;
                return (double)scrollView.ContentOffset.X / frame.width - ip;
            }
        }

        /// <summary>
        /// Prefers the settled page, then the page under the offset, then the requested page, and
        /// last the final page. With no pages at all, this gives −1.
        /// </summary>
        public int CurrentPage { get {
            if (currentPage != null) return currentPage.Value;
            var ip = InstantaneousPage;
            if (ip != null) return ip.Value;
            return targetPage ?? (Count - 1);
        } }

        /// <summary>
        /// The value goes to a static on PortableHorizontalScrollView, so it applies to every such
        /// scroll view, not only this pager's.
        /// </summary>
        public bool disableLazyLoading { set => PortableHorizontalScrollView.disableLazyLoading = value; }

        /// <summary>
        /// Creates only the page control; the scroll view is created by setPages.
        /// </summary>
        public override void onCreate() {
            base.onCreate();

            pageControl = new PortablePageControl();
            setSubView(pageControl);
            pageControl.create();

            // Tapping a dot scrolls there with animation, unless the pager is already on that
            // page.
            pageControl.setIdx = delegate (int page) {
                if (CurrentPage != page) {
                    scrollToPage(page, animated: true);
                }
            };
        }

        public override void LayoutSubviews() {
            // Content is marked dirty only when the pager's frame has changed since the last
            // layout, so repeated passes with the same frame do not redraw the pages.
            if (lastLayoutFrame == null || lastLayoutFrame.Value != frame) {
                lastLayoutFrame = frame;
                scrollView.contentContainer.markDirty();
            }

            if (lastPageControlFrame == null || lastPageControlFrame.Value != pageControl.frame) {
                lastPageControlFrame = pageControl.frame;
                pageControl.markDirty();
            }

            // The page control sits just below the pager, at frame.Bottom, with the pager's width
            // and its own default height.
            var pcFrame = new rectangle(0, frame.Bottom, frame.width, pageControl.defaultHeight);
            pageControl.layerFrame = pcFrame.xywh;
            base.LayoutSubviews();

            pageControl.LayoutSubviews();
        }

        public void setPages(IScrollTabPage[] newPages) {
            // The dot count is set from the new pages before anything else happens.
            pageControl.Count = newPages.Length;

            //detach everything
            if (scrollView != null) {
                // The old scroll view is detached and its callbacks are cleared, so it stops
                // calling into the pager before it is replaced.
                unsetSubView(scrollView);
                scrollView.listeners.contentViewHelperForViewOffset = null;
                scrollView.listeners.onSomethingScrolledWithUser = null;
            }

            var currScrollView = scrollView;
            scrollView = new PortableHorizontalScrollView();

            //re-attach events
            scrollView.listeners.contentViewHelperForViewOffset = (_sender) => {
                for (int testIdx = 0; testIdx < loadedPages.Count; testIdx++) {
                    var page = loadedPages[testIdx];
                    if (ReferenceEquals(page, _sender)) {
                        int? yourIdx = page.pageNumber;
                        return (yourIdx == null ? null : new scrollOffset {
                            x = yourIdx.Value * frame.width,
                            y = frame.origin.y,
                        });
                    }
                }
                return null;
            };
            scrollView.listeners.onSomethingScrolledWithUser = contentScrolledHandler;

            //place the views
            var t = newPages.Select(_ => (true, _)).ToArray();
            scrollView.setContentViews(t.Select(_ => _.Item2).ToArray());
            // The previous scroll view is destroyed only after the pages have been handed to the
            // new one.
            currScrollView?.destroy();

            foreach (var attr in t) {
                var v = attr.Item2;
                // Page numbers and loaded flags are reset, so refreshTabDataIfNeeded renumbers
                // every page and reloads the current one.
                v.pageNumber = null;
                v.wasLoaded = false;
            }
            
            loadedPages.Clear();
            loadedPages.AddRange(t.Where(_ => _.Item1).Select(_ => _.Item2));

            setSubView(scrollView);
            // CurrentPage can still hold the page settled before the rebuild, so that page index
            // is the one refreshed.
            refreshTabDataIfNeeded(CurrentPage);

            scrollView.contentContainer.markDirty();
            markDirty();
        }

        /// <summary>
        /// Wires the extra views and the loaded pages together with the pager; unwireEvents mirrors
        /// this.
        /// </summary>
        public override void wireEvents() {
            base.wireEvents();

            foreach (var v in viewsThatNeedRefresh) {
                v.wireEvents();
            }

            foreach (var v in loadedPages) {
                ((IPortableView)v).wireEvents();
            }
        }

        public override void unwireEvents() {
            base.unwireEvents();

            foreach (var v in viewsThatNeedRefresh) {
                v.unwireEvents();
            }

            foreach (var v in loadedPages) {
                ((IPortableView)v).unwireEvents();
            }
        }

        public void scrollToPage(int tabIndex, bool animated) {
            scrollToPage(tabIndex, animated, layoutOnly: false);
        }
        
        /// <summary>
        /// targetPage is always recorded first. With layoutOnly set (as from the scroll handler), a
        /// changed page returns right away, leaving isTransitioning true until a real scroll. The
        /// same page, when not animated, first has its offset snapped to that page's x.
        /// </summary>
        void scrollToPage(int tabIndex, bool animated, bool layoutOnly) {
            targetPage = tabIndex;

            if (currentPage != tabIndex) {
                if (layoutOnly) return;
                setOffsetForContentView(tabIndex, animated);
                // Refreshes the target page, then resets loadedPages to the views now in the
                // scroll view's visible area.
                refreshTabDataIfNeeded(tabIndex);

                loadedPages.Clear();
                loadedPages.AddRange(scrollView.viewsInView().Select(_ => _.contentView));
            } else if (!animated) {
                scrollView.setOffset(new scrollOffset {
                    x = (double)CurrentPage * scrollView.width,
                    y = 0,
                });
            }

            void performScroll() {
                scrollView.setOffset(new scrollOffset {
                    x = tabIndex * frame.width,
                    y = 0,
                }, animated: animated);
            }

            if (layoutOnly) return;

            // Scrolls to tabIndex times the width, records the page as settled and repaints. It
            // then runs contentScrolledHandler as if the user had scrolled.
            performScroll();

            currentPage = tabIndex;
            markDirty();
            contentScrolledHandler();

            // The dot count follows the scroll view's count.
            pageControl.Count = scrollView.Count;
        }

        void setOffsetForContentView(int tabIndex, bool animated) {
        }

        /// <summary>
        /// Numbers every content view by position and refreshes the one at pageNumber, marking it
        /// loaded. Unless all views are loaded, the visible views go through onViewLoaded: the one
        /// at pageNumber, and any unnumbered visible view other than the compositional one, which
        /// is first given pageNumber.
        /// </summary>
        void refreshTabDataIfNeeded(int pageNumber) {
            int idx = 0;
            foreach (var w in scrollView.contentViews) {
                w.pageNumber = idx++;
                if (w.pageNumber != pageNumber) continue;
                w.onRefreshTabData?.Invoke();
                w.wasLoaded = true;
            }

            {
                void onViewLoaded(IScrollTabPage v) {
                    // Fires once per view until wasLoaded is reset. A null view is skipped,
                    // because null does not compare equal to false.
                    if (v?.wasLoaded == false) {
                        v.wasLoaded = true;
                        v.onRefreshTabData?.Invoke();
                        v.onViewLoaded?.Invoke(new onDidScrollParams { });
                    }
                }

                if (scrollView.contentViews.Select(_ => _.wasLoaded).All(_ => _)) {
                    //nothing to do
                } else {
                    var ivs = scrollView.viewsInView().Select(_ => _.contentView).ToArray();
                    onViewLoaded(ivs.FirstOrDefault(_ => _?.pageNumber == pageNumber));
                    foreach (var iv in ivs) {
                        if (iv != null && iv.pageNumber == null && iv != scrollView.askCompositionalContentView()) {
                            iv.pageNumber = pageNumber;
                            onViewLoaded(iv);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks every page to refresh its data, then reloads the current page straight away.
        /// </summary>
        public void markAllContentViewsDirty() {
            foreach (var v in scrollView.contentViews) {
                v.requestRefreshTabData();
            }

            refreshTabDataIfNeeded(CurrentPage);
        }

        void contentScrolledHandler() {
            // Resyncs targetPage to the page under the offset, or 0 when there is none. When the
            // page has not changed, the offset is snapped to it. Everything after this runs only
            // when onContentScrolled is set.
            scrollToPage(InstantaneousPage ?? 0, animated: false, layoutOnly: true);

            if (onContentScrolled != null) {
                viewsThatNeedRefresh.RemoveWhere(_ => !_.alive);

                // pinViews holds the visible views together with their offsets; they are released
                // when the using block ends.
                using (var viewsRef = scrollView.pinViews()) {
                    var views = viewsRef.obj.Select(_ => (w: _.contentView, x: _.contentOffsetX, y: _.contentOffsetY)).ToArray();

                    var lwg = loadedPages.ToHashSet();
                    var vhs = new HashSet<IPortableView>();
                    foreach (var t in views) vhs.Add(t.w);
                    // Pages that were loaded before but are not in view now. They get
                    // onViewUnloaded only after the new pages have been notified.
                    var removedViews = lwg.Except(vhs).Select(_ => _ as IPortableView).ToArray();

                    var loadedViewsClone = loadedPages.ToArray();
                    // All old pages are unwired and then the visible ones are wired, so a page
                    // that stays in view is unwired and rewired.
                    foreach (var v in loadedViewsClone) {
                        var iv = (IPortableView)v;
                        iv.unwireEvents();
                    }

                    loadedPages.Clear();
                    loadedPages.AddRange(views.Select(_ => _.w));

                    loadedViewsClone = loadedPages.ToArray();
                    foreach (var v in loadedViewsClone) {
                        var iv = (IPortableView)v;
                        iv.wireEvents();
                    }

                    // Per visible page: its own offsets, a status of home when its vertical offset
                    // is 0, the viewer width, and the counts of pages visible, in the collection
                    // and accessible.
                    var args = views.Select(_ => (
                        pageView: _.w,
                        scrollInfo: new onDidScrollParams {
                            pageOffsetX = _.x,
                            pageOffsetY = _.y,
                            pageOffsetStatus = (_.y == 0) ? PageOffsetStatus.scrolledToHomeVertically : PageOffsetStatus.scrolledOffHomeVertically,
                            viewerWidth = (int)scrollView.width,
                            numberOfPagesLoaded = scrollView.viewsInView().Length,
                            numberOfPagesInCollection = scrollView.Count,
                            numberOfPagesAccessible = viewsThatNeedRefresh.Count,
                        }
                    )).ToArray();

                    // Every page's data is refreshed before any page receives onViewLoaded.
                    foreach (var obj in args) {
                        obj.pageView.onRefreshTabData?.Invoke();
                    }

                    foreach (var obj in args) {
                        obj.pageView.onViewLoaded?.Invoke(obj.scrollInfo);
                    }

                    foreach (var view in removedViews) {
                        view.onViewUnloaded?.Invoke();
                    }

                    // Finally reports the pager-wide offset and counts. Pages loaded here is the
                    // size of loadedPages after the rebuild above.
                    onContentScrolled(new onDidScrollParams {
                        pageOffsetX = scrollView.ContentOffset.X,
                        pageOffsetY = scrollView.ContentOffset.Y,
                        pageOffsetStatus = (scrollView.ContentOffset.Y == 0) ? PageOffsetStatus.scrolledToHomeVertically : PageOffsetStatus.scrolledOffHomeVertically,
                        viewerWidth = (int)scrollView.width,
                        numberOfPagesLoaded = loadedPages.Count,
                        numberOfPagesInCollection = scrollView.Count,
                        numberOfPagesAccessible = viewsThatNeedRefresh.Count,
                    });
                }
            }
        }

        public void disablePageControl() {
            // Collapses the page control to zero height below the pager. The next LayoutSubviews
            // restores its default height.
            var pcFrame = new rectangle(0, frame.Bottom, frame.width, 0);
            pageControl.layerFrame = pcFrame.xywh;
        }

        public override void destroy() {
            // Unwires the pager and its pages, then clears its subview.
            unwireEvents();
            setSubView(null);
        }
    }
}
