/*
 * Card that shows the design method's designation name. receiveProps maps the method string to a
 * name per unit system and gives that map to the label. LayoutSubviews frames the label inside the
 * padding, with an 18-point border on three sides and none on the fourth.
 */
using System.Runtime.InteropServices;
using jalrofen.drawing;
using jalrofen.ios.controls.buttons;
using jalrofen.view;
using ixsavo.updatemaker;
using ixsavo.view.beam;
using ixsavo.view.components;
using ixsavo.view.crosssections.summary;
using dry;
using ixtaro.numerics;

namespace ixsavo.view.design.editor {
    class DesignMethodCard : Card  {
        DesignationNamePropertyView label;

        public override void create() {
            label = new DesignationNamePropertyView ();
            addSubview (label);

            MarginRight = 18;

            addBottomSeparator ();
        }

        public override void LayoutSubviews() {
            var border = 18.0f;
            const int min_outset_padding_x = 0 ;
            const int min_outset_padding_y = 0 ;

            var frameBounds = bounds;
            // The padded rectangle comes from the bounds with no minimum outset.
            outset_margin(ref frameBounds, min_outset_padding_x, min_outset_padding_y, out var padded, out var _ );

            var padding = this.padding;
            var inset = new_padding(-border, -border, -border, 0);
            inset.outout(ref padding, out var adjustedPadding);

            // The label gets the padded bounds taken in by the adjusted padding, and
            // geometryOutset gets them taken out by the plain padding.
            padded.inin (adjustedPadding, out rectangle shrunken);
            padded.inout(padding, out rectangle bigger);

            label.setFrameFromParentLayout (
                new placement() {
                    frame = shrunken,
                    alignment = jalrofen.view.alignment.leading,
                }
            );

            this.geometryOutset = bigger;

            // The base layout runs after the label and the outset are set.
            base.LayoutSubviews ();
        }

        /// <summary>
        /// ASD and LRFD each map to one name, repeated for British and metric units. Any other
        /// value, null included, leaves the map empty.
        /// </summary>
        public void receiveProps(string designMethod) {
            // get the designation name in a name-to-system-of-units mapping
            var name = new (string name, UnitFamily system)[] {};

            switch (designMethod) {
                case "ASD":
                name = new (string name, UnitFamily system)[] {
                    ("Design to AISC Allowable Stress", UnitFamily.BRITISH),
                    ("Design to AISC Allowable Stress", UnitFamily.METRIC),
                };
                break;

                case "LRFD":
                name = new (string name, UnitFamily system)[] {
                    ("Design to AISC Load and Resistance Factor", UnitFamily.BRITISH),
                    ("Design to AISC Load and Resistance Factor", UnitFamily.METRIC),
                };
                break;
            }

            // now prime the property view with that map
            label.designationMap = name;
        }
    }
}
