// Part of the iOS stand-in (stubs/iOS): a search bar over its own text field; typing in the field raises
// TextChanged, and the field's editing starts and stops the bar's editing.
using System;

namespace UIKit
{
    public class UISearchTextField : UITextField { }

    public class UISearchBarTextChangedEventArgs : EventArgs
    {
        public UISearchBarTextChangedEventArgs(string searchText) { SearchText = searchText; }
        public string SearchText { get; }
    }

    public class UISearchBar : UIView
    {
        public UISearchBar()
        {
            SearchTextField.AddTarget((_, __) => TextChanged?.Invoke(this, new UISearchBarTextChangedEventArgs(Text)), UIControlEvent.EditingChanged);
            SearchTextField.AddTarget((_, __) => OnEditingStarted?.Invoke(this, EventArgs.Empty), UIControlEvent.EditingDidBegin);
            SearchTextField.AddTarget((_, __) => OnEditingStopped?.Invoke(this, EventArgs.Empty), UIControlEvent.EditingDidEnd);
        }

        public UISearchTextField SearchTextField { get; } = new UISearchTextField();
        public string Text { get => SearchTextField.Text; set => SearchTextField.Text = value; }
        public bool ShowsCancelButton { get; set; }

        public event EventHandler<UISearchBarTextChangedEventArgs> TextChanged;
        public event EventHandler CancelButtonClicked, OnEditingStarted, OnEditingStopped;

        public void SetShowsCancelButton(bool showsCancelButton, bool animated) => ShowsCancelButton = showsCancelButton;

        public override bool ResignFirstResponder() => SearchTextField.ResignFirstResponder();
    }
}
