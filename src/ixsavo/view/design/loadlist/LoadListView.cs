/*
 * Its predicate rejects ConstraintModel items, so every other beam item is shown as a load cell
 * under the title "Loads".
 */
namespace ixsavo.view.design.loadlist
{
    internal class LoadListView : BaseListView
    {
        protected override string titleString
        {
            get
            {
                return "Loads";
            }
        }

        protected override BaseCellView createCell() => new LoadCellView();

        protected override bool lists(ixsavo.model.design.loads.IThingOnABeam thing) => !(thing is ixsavo.model.design.loads.ConstraintModel);

        public LoadListView()
        {
        }
    }
}
