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

        public SupportListView()
        {
        }
    }
}
