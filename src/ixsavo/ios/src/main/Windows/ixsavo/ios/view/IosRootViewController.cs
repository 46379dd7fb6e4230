using jalrofen.core.config;
using jalrofen.view;
using Foundation;
using UIKit;

namespace ixsavo.ios.view{

class IosRootViewController : UINavigationController
{
    public IosRootViewController()
    {
    }

    public void init(IPortableController portableController,activity_props activityProps)
    {
        PushViewController(new GenericUIViewController(portableController),false);
    }

    public override void DidRotate(UIInterfaceOrientation fromInterfaceOrientation)
    {
        base.DidRotate(fromInterfaceOrientation);
        var parent=ParentViewController;
        if(parent is GenericUIViewController controller)
            controller.DidRotate(fromInterfaceOrientation);
    }
}

}
