/*
 * Paints the equations page: a column of equation rows drawn by EquationsPageRender over a bg1
 * fill clipped to the view. It also holds a button that toggles annotation in absolute
 * coordinates. receiveProps pairs incoming equations with support and two-point load entries,
 * sorts them, and stores the result that paint walks row by row.
 */
using ixtaro.drawing.structuredtext;
using System;
using System.Linq;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.view;
using ixsavo.model;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.equations;

namespace ixsavo.view.design.equations
{
    internal partial class EquationsModuleView : APortableView
    {
        #region model

        ixsavo.view.design.controller.BeamDesignViewController _designViewController;

        public ixsavo.view.design.controller.BeamDesignViewController designViewController
        {
            set => _designViewController = value;
        }

        #endregion

        #region visible_components

        LabelButtonUIViewEx useAbsoluteCoordsButton;

        #endregion

        #region view_lifecycle_events

        readonly theme _theme;

        theme theme => _theme;

        public override void create()
        {
            addSubview(useAbsoluteCoordsButton = new LabelButtonUIViewEx("ANNOTATE AS ABSOLUTE COORDS", theme.fg4, theme.fg3));
            style();
        }

        public override void wireEvents()
        {
            useAbsoluteCoordsButton.onClick += onUseAbsoluteCoordsClicked;
        }

        public override void unwireEvents()
        {
            useAbsoluteCoordsButton.onClick -= onUseAbsoluteCoordsClicked;
        }

        public override void paint(IGraphics g)
        {
            base.paint(g);
            using (g.ClippingRect(bounds))
            {
                g.FillRectangle(new SolidBrush(theme.bg1), bounds);
                var userUnits = designUserUnits;
                var notation = designNotation;
                // Before any props arrive the array is null, and nothing is drawn.
                var count = equationsWithOrderedIds?.Length ?? 0;
                for (var index = 0; index < count; index++)
                {
                    EquationsPageRender.paint(
                        g,
                        bounds,
                        theme,
                        userUnits,
                        notation,
                        usingAbsoluteCoords,
                        equationsWithOrderedIds[index],
                        index
                    );
                }
            }
        }

        public override void LayoutSubviews()
        {
            var toggleOffset = useAbsoluteCoordsButton.activated ? 24.0 : 0.0;
            // The button is 270 wide and sits 305 in from the right edge and 30 below the top. It
            // moves down 24 more while activated.
            useAbsoluteCoordsButton.frame = new rectangle(bounds.x + bounds.width - 305.0, bounds.y + toggleOffset + 30.0, 270.0, 30.0);
        }

        #endregion

        public void receiveProps((object caption, (string, SumArray) view, EquationPartition eq)[] props, bool usingAbsoluteCoords)
        {
            // Zip pairs equations with model entries by position and stops at the shorter
            // sequence, so any extra equations or entries are dropped.
            equationsWithOrderedIds = props.Zip(
                idToBlockWithModel.Where(item => item.Value.Item2 is ConstraintModel || item.Value.Item2 is LoadModelEx),
                (eq, item) => (id: item.Key, eq: eq)
            ).OrderBy(entry => {
                var id = entry.id;
                return (id == "sa_support_position" || id == "sa_load_position") ? 0 : ((id == "ms_start_load_position" || id == "ms_end_load_position") ? 1 : 2);
            }).ThenBy(entry => {
                var text = entry.id;
                // Then by the number after the last underscore. "x_12" gives 12, while a
                // non-numeric tail or an id without an underscore gives 0.
                return int.TryParse(text.Contains("_") ? text.Substring(text.LastIndexOf("_") + 1) : "", out var number) ? number : 0;
            }).ThenBy(entry => {
                var id = entry.id;
                // Then angles come after positions, then rows sort by the equation's two order
                // keys. OrderBy is stable, so full ties keep their incoming order.
                return (id == "sa_support_position" || id == "sa_load_position") ? 0 : ((id == "sa_load_angle" || id == "ms_load_angle") ? 1 : 2);
            }).ThenBy(entry => entry.eq.eq.order0)
              .ThenBy(entry => entry.eq.eq.order1)
              .Select(entry => entry.eq)
              .ToArray();
            this.usingAbsoluteCoords = usingAbsoluteCoords;
        }

        public EquationsModuleView()
        {
        }

        void onUseAbsoluteCoordsClicked(IPortableView sender)
        {
            // Re-lays out so the button's offset follows its activated state, then forwards the
            // click through onToggle.
            DoLayout();
            useAbsoluteCoordsButton.onToggle?.Invoke(this);
        }
    }
}
