// Part of the iOS stand-in (stubs/iOS): a table cell with its content view and labels; as on iOS, only the
// styles with a detail line have a detail label.
namespace UIKit
{
    public enum UITableViewCellStyle { Default, Value1, Value2, Subtitle }

    public class UITableViewCell : UIView
    {
        public UITableViewCell(UITableViewCellStyle style, string reuseIdentifier)
        {
            ReuseIdentifier = reuseIdentifier;
            DetailTextLabel = style == UITableViewCellStyle.Default ? null : new UILabel();
            AddSubview(ContentView);
        }

        public string ReuseIdentifier { get; }
        public UIView ContentView { get; } = new UIView();
        public UILabel TextLabel { get; } = new UILabel();
        public UILabel DetailTextLabel { get; }
        public UIEdgeInsets SeparatorInset { get; set; }
    }
}
