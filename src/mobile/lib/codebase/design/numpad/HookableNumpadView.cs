/*
 * Attaches the numpad to one BindableLabelController at a time and lets it go again; while
 * attached, binding is set and IsHorizontalNumpadMode is true. Attaching first detaches any
 * earlier binding, and every attach or detach reloads the numpad from the model and raises
 * onLayoutRequested. Touch edits made elsewhere reach it through
 * valuesWereChangedThroughTouchHandler, which returns at once while detached.
 */
using jalrofen.config;
using ixtaro.numerics;
using ixsavo.view.bars;
using ixsavo.view.beam;
using ixsavo.view.design.fun;
using ixsavo.view.design.plot.ruler;
using ixsavo.view.numpad;
using ixsavo.view.style;

namespace ixsavo.view.design.numpad
{
internal class HookableNumpadView : NumpadEditPortableView
{
    protected override bool IsHorizontalNumpadMode => this.isNumpadWiredToAModel;

    bool isNumpadWiredToAModel => binding != null;

    /// <summary>Raised when the numpad is hooked to a value or let go of it: its owner lays it out again.</summary>
    public event System.Action onLayoutRequested;
    /// <summary>The height the numpad takes while it is shown.</summary>
    public double visibilityHeight => isVisible ? frame.height : 0;

    public void wireUpSelectionToNumpad(BindableLabelController controller, LightweightUserUnitsFacade userUnits)
    {
        if (this.isNumpadWiredToAModel)
        {
            unwireSelectionFromNumpad();
        }

        this.labelBinding = controller;
        this.unitSettings = userUnits;
        this.updateViewStateFromModelState();
        onLayoutRequested?.Invoke();
    }

    public void unwireSelectionFromNumpad()
    {
        if (this.isNumpadWiredToAModel)
        {
            // Runs before binding is cleared, since the model read goes through binding.
            this.updateViewStateFromModelState();

            unsetFocusedLabel();
            binding = null;
            unitSettings = null;
            onLayoutRequested?.Invoke();
        }
    }

    public void valuesWereChangedThroughTouchHandler()
    {
        if (!this.isNumpadWiredToAModel)
        {
            return;
        }
        
        updateViewStateFromModelState();
    }
}
}
