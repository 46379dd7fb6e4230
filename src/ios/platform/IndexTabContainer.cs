/*
 * A horizontally scrolling strip of cross-section tab icons with a thin highlight bar under the
 * selected tab. Tabs are added in order through addTabView, and each one captures its own index so
 * a tap selects it and raises TabSelected. LayoutSubviews sizes every tab to a third of the frame,
 * sets the scrollable content width and reapplies the stored selection, which moves the
 * highlighter under the new tab frame. create adds the highlighter, and setSelectedTab
 * dereferences it for any in-range index, so create must run before a tab is selected.
 */
using CoreGraphics;
using ixsavo.view.crosssections.library;
using System;
using jalrofen.view;
using UIKit;
using jalrofen.drawing;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using jalrofen.vectors;

namespace jalrofen.view
{
    class IndexTabContainer : PortableHorizontalScrollView
    {
        public class SelectionHighlighter : APortableView
        {
            private color paintColor;

            public color fillColor { [MethodImpl(MethodImplOptions.NoInlining)] set { paintColor = value; } }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void paint(jalrofen.drawing.IGraphics g)
            {
                // Insets the bar by one unit top and bottom: it starts at y 1 and is 2 shorter
                // than the view.
                g.drawRectangle(paintColor, new rectangle(0, 1, width, height - 2));
            }
        }

        public readonly List<CrossSectionTabIcon> tabs = new List<CrossSectionTabIcon>();

        public SelectionHighlighter highlighterView;

        /// <summary>
        /// Defaults to clear, so the bar is invisible until highlighterColor is set; the colour
        /// reaches the highlighter only on the next setSelectedTab.
        /// </summary>
        private color highlighterFill = color.clear;

        private int currentPage;

        public double tabWidth { [MethodImpl(MethodImplOptions.NoInlining)] get; private set; }

        public color highlighterColor { [MethodImpl(MethodImplOptions.NoInlining)] set { highlighterFill = value; } }

        public Action<int> TabSelected;

        public int selectedTab => currentPage;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void create()
        {
            // Creates the highlighter before the base create and before any layout, since
            // setSelectedTab reads highlighterView.
            addSubview(highlighterView = new SelectionHighlighter());
            wireEvents();
            base.create();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void wireEvents()
        {
            base.wireEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void unwireEvents()
        {
            base.unwireEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void addTabView(CrossSectionTabIcon tab)
        {
            // The index is taken before Add, so the first tab gets 0, the second 1, and each
            // handler keeps its own value.
            var tabIndex = tabs.Count;
            tab.onSelected = sender =>
            {
                setSelectedTab(tabIndex);
                if (TabSelected != null)
                    TabSelected(tabIndex);
            };
            addView(tab);
            tabs.Add(tab);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LayoutSubviews()
        {
            // In portrait a frame 300 wide gives tabWidth 100, so three tabs fill the view and any
            // more scroll; otherwise a third of the height is used.
            tabWidth = UIDevice.CurrentDevice.Orientation.IsPortrait() ? Frame.Width / 3 : Frame.Height / 3;
            for (int i = 0; i < tabs.Count; ++i)
                tabs[i].layoutAt(new Vector(i * tabWidth, 0), new Vector(tabWidth, Frame.Height));
            // With 5 tabs of width 100 the content is 500 wide; the height is left at 0.
            contentSize = new Vector(tabs.Count * tabWidth, 0);
            setSelectedTab(currentPage);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setSelectedTab(int currentPage)
        {
            this.currentPage = currentPage;
            // An out-of-range index such as -1, or any index before tabs are added, is still
            // stored but leaves the highlighter where it was.
            if (currentPage < 0 || currentPage >= tabs.Count)
                return;
            var tab = tabs[currentPage];
            highlighterView.fillColor = highlighterFill;
            // The bar is 4 high, 10 below the tab's top, and spans the tab's width from its left
            // edge.
            highlighterView.layout(new rectangle(tab.left, 10 + tab.top, tabWidth, 4));
        }
    }
}
