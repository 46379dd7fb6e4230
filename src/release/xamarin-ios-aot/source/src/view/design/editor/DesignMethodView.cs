/*
 * A "Design method" settings block with a bold title and three checkable rows: US ASD, US LRFD and
 * EU. The public designMethod string is the shared state: onUpdateViewModel reads it to set the
 * checks, and tapping a row writes it through selectDesignMethod, which also reports the choice to
 * the onValueChanged callback. create must run first, because style, wireEvents and LayoutSubviews
 * all use the rows and the child list it builds.
 */
using System;

using jalrofen.core;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.utils;
using jalrofen.utils.formatters;

using Newtonsoft.Json;

using ixsavo.view.design.controller;
using ixsavo.view.crosssections.summary;

using jalrofen.core.config;
using Color = jalrofen.drawing.color;

namespace ixsavo.view.design.editor
{
    internal class DesignMethodView : APortableView
    {
        theme _theme;
        public theme theme { set { _theme = value; } }

        PortableLabelView title;

        DesignationNamePropertyView usASD;
        DesignationNamePropertyView usLRFD;

        DesignationNamePropertyView eu;

        public string designMethod;

        Action<string> _onValueChanged;
        
        public Action<string> onValueChanged { set { _onValueChanged = value; } }

        /// <summary>The title, then a row for each method; the method chosen is checked.</summary>
        public override void create ()
        {
            title = new PortableLabelView ("Design method") { isBold = true };
            usASD = new DesignationNamePropertyView { caption = "US ASD" };
            usLRFD = new DesignationNamePropertyView { caption = "US LRFD" };
            eu = new DesignationNamePropertyView { caption = "EU" };
            // This array's order is both the top-to-bottom layout order and the order in which
            // style visits the children. It is null until create runs.
            layoutChildren = new IPortableView[] { title, usASD, usLRFD, eu };
            add (title, usASD, usLRFD, eu);
        }

        public override void style ()
        {
            foreach (var child in _layoutChildren) child.style ();
            // Styling ends by applying the current designMethod, so a value set before styling
            // already shows as a check.
            onUpdateViewModel ();
        }

        public override void wireEvents ()
        {
            base.wireEvents ();
            usASD.onClick = onUsAsdTapped;
            usLRFD.onClick = onUsLrfdTapped;
            eu.onClick = onEuTapped;
        }

        public override void unwireEvents ()
        {
            base.unwireEvents ();
            // All three tap callbacks are cleared so that the rows stop calling back into this
            // view.
            usASD.onClick = usLRFD.onClick = eu.onClick = null;
        }

        public override void LayoutSubviews ()
        {
            var y = 0.0;
            foreach (var child in _layoutChildren) {
                // Each row is 44 tall and inset 16 on both sides. With a width of 320, every frame
                // is x 16 and width 288.
                child.frame = new rectangle (16, y, width - 32, 44);
                // gap has no setter or initializer here, so it reads 0 and rows sit at y 0, 44, 88
                // and 132.
                y += 44 + gap;
            }
        }

        /// <summary>How tall the view is: its rows.</summary>
        public double desiredHeight => 4 * (44 + gap);

        IPortableView[] _layoutChildren;
        IPortableView[] layoutChildren { set { _layoutChildren = value; } }

        /// <summary>
        /// desiredHeight and the row step both add this same gap, so the two stay consistent.
        /// </summary>
        double gap { get; }

        /// <summary>Checks the row of the method chosen (a design's "ASD" and "LRFD" are AISC's, the US methods).</summary>
        public override void onUpdateViewModel()
        {
            // The short forms "ASD" and "LRFD" check the same rows as the full names. Any other
            // value, including null, leaves every row unchecked.
            usASD.isChecked = designMethod is "US ASD" or "ASD";
            usLRFD.isChecked = designMethod is "US LRFD" or "LRFD";
            eu.isChecked = designMethod == "EU";
            // Only the three rows are redrawn; the title never changes after create.
            foreach (var row in new IPortableView[] { usASD, usLRFD, eu }) row.invalidate ();
        }

        void selectDesignMethod (string value)
        {
            // The order matters: the value is stored and the checks are refreshed before the
            // callback runs, so a listener reading this view sees the new state. With no listener,
            // a tap still moves the check.
            designMethod = value;
            onUpdateViewModel ();
            _onValueChanged?.Invoke (value);
        }

        /// <summary>
        /// The tapped view is ignored, and each handler always passes the full "US ..." name rather
        /// than the short form.
        /// </summary>
        void onUsAsdTapped (IPortableView _view) { selectDesignMethod ("US ASD"); }
        void onUsLrfdTapped (IPortableView _view ) { selectDesignMethod ("US LRFD"); }
        void onEuTapped (IPortableView _view ) { selectDesignMethod ("EU"); }

    }
}
