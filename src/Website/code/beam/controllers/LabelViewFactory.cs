/*
 * Forwards label creation to the load view, which builds label controllers for the given
 * controller; LoadControllerFactory.create calls it after binding the view.
 */
using ixsavo.view.beam.loads;
using System.Runtime.CompilerServices;
using ixsavo.model.design;

namespace ixsavo.view.beam.controller
{
    static class LabelViewFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void createLabelViewModels (AbstractLoadOrSupportInteractionController controller, LoadView loadView)
        {
            loadView.createLabelControllers(controller);
        }
    }
}
