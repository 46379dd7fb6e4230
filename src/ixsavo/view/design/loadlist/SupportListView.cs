/*
 * Its predicate accepts only ConstraintModel items, which are shown as support cells under the
 * title "Supports".
 */
namespace ixsavo.view.design.loadlist
{
    internal class SupportListView : BaseListView
    {
        protected override string titleString
        {
            get
            {
                return "Supports";
            }
        }

        protected override BaseCellView createCell() => new SupportCellView();

        protected override bool lists(ixsavo.model.design.loads.IThingOnABeam thing) => thing is ixsavo.model.design.loads.ConstraintModel;

        public SupportListView()
        {
        }
    }
}
