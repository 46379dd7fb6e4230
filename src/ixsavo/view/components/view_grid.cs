using jalrofen.view;

namespace ixsavo.view.components
{
    /// <summary>Views put on a grid of cells: row by row in so many columns, or column by column in so many rows.</summary>
    struct view_grid
    {
        public IPortableView[] views;
        public int columns, rows;
        public bool byRows;
    }

    static class ViewGrids
    {
        public static view_grid inColumn(this IPortableView[] views, int columns) =>
            new view_grid { views = views, columns = columns, rows = (views.Length + columns - 1) / columns, byRows = true };

        public static view_grid inRow(this IPortableView[] views, int rows) =>
            new view_grid { views = views, rows = rows, columns = System.Math.Max(1, (views.Length + rows - 1) / rows), byRows = false };
    }
}
