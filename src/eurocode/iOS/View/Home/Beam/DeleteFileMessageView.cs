/*
 * Wraps a native alert so that, once wireEvents has run, pressing its first button dismisses the
 * alert.
 */
using UIKit;
using jalrofen.view;
using CoreGraphics;

namespace ixsavo.view.home
{
  internal class DeleteFileMessageView
  {
    INativeAlert alert;

    public void wireEvents()
    {
      alert.OnButtonZeroClickedEx += (a, b) => b.dismissAlert();
    }

    public void unwireEvents()
    {
      alert.OnButtonZeroClickedEx -= (a, b) => b.dismissAlert();
    }
  }
}
