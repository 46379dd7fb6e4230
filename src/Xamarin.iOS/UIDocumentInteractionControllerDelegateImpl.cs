using UIKit;
using jalrofen.core.ios.app;

namespace ixtaro.ios.view
{
    /// <summary>Shows the document's preview over the screen the user sees.</summary>
    class UIDocumentInteractionControllerDelegateImpl : UIDocumentInteractionControllerDelegate
    {
        public override UIViewController ViewControllerForPreview(UIDocumentInteractionController controller) =>
            IosPlatform.currentVisibleController;
    }
}
