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

        public LoadListView()
        {
        }
    }
}
