/*
 * iOS navigation controller that shows a portable controller, wrapped in NativeIosController, as
 * its first screen and passes rotations on to it.
 */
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
        PushViewController(new NativeIosController(portableController),false);
    }

    public override void DidRotate(UIInterfaceOrientation fromInterfaceOrientation)
    {
        base.DidRotate(fromInterfaceOrientation);
        var parent=TopViewController;
        // Only a NativeIosController on top of the stack receives the rotation.
        if(parent is NativeIosController controller)
            controller.DidRotate(fromInterfaceOrientation);
    }
}

}
