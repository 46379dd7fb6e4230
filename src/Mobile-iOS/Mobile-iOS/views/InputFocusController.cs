using System;
using jalrofen.core;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.drawing.glscratch;
using jalrofen.view;
using ixsavo.view.beam;
using ixsavo.view.design.numpad;

namespace ixsavo.view.controllers
{
    partial class InputFocusController
    {
        private HookableNumpadView _numpad;

        public HookableNumpadView numpad
        {
            set
            {
                this._numpad = value;
            }
        }

        /// <summary>
        /// These defaults are no-ops, so calls need no null checks until the host replaces them.
        /// </summary>
        public System.Action<FocusableView> requestViewsToClearInteraction = a => { };

        public System.Action<rectangle> scrollFrameIntoView = a => { };

        public System.Action updateNumpadLayout = () => { };

        private System.Action _currentPersistCallback;

        private System.Func<jalrofen.config.LightweightUserUnitsFacade> _onGetUnits;
        public System.Func<jalrofen.config.LightweightUserUnitsFacade> onGetUnits
        {
            set
            {
                this._onGetUnits = value;
            }
        }

        private System.Func<jalrofen.app.number_display_formatting> _onGetNotation;
        public System.Func<jalrofen.app.number_display_formatting> onGetNotation
        {
            set
            {
                this._onGetNotation = value;
            }
        }

        private bool _isNumpadMode = false;

        public bool isNumpadMode
        {
            get
            {
                return this._isNumpadMode;
            }
            private set
            {
                this._isNumpadMode = value;
            }
        }

        private void _unhook()
        {
            // Dropping the callback keeps it from persisting a second time after the numpad is
            // detached.
            this._numpad?.unwireSelectionFromNumpad();
            this._currentPersistCallback = null;
        }

        /// <summary>
        /// Configures touch input interactions meant for a NumpadView.
        /// </summary>
        public void triggerStartOrTransferNumpadMode(
            APortableView viewWithinScrollview,
            rectangle? rectWithinView,
            BindableLabelController controller,
            FocusableView excludedView,
            System.Action onPersist)
        {
            if (this.isNumpadMode)
            {
                // Moving to another field while already in numpad mode persists the previous field
                // first, before its callback is replaced below.
                this._currentPersistCallback?.Invoke();
            }
            this.isNumpadMode = true;
            this._currentPersistCallback = onPersist;
            this.requestViewsToClearInteraction(excludedView);
            // Units are null when onGetUnits is not set.
            this.wireUpSelectionToNumpadCallback(controller, this._onGetUnits?.Invoke());
            this.updateNumpadLayout();
            this.scrollToView(viewWithinScrollview, rectWithinView);
        }

        /// <summary>
        /// Syncs the current value from the entered gesture
        /// with the current numpad representation.
        /// </summary>
        public void syncNumpadWithTouchUpdate()
        {
            this._numpad?.valuesWereChangedThroughTouchHandler();
        }

        /// <summary>
        /// Clears the view as portable view focus, if set, within
        /// the context of the focus indicator element focus design.
        /// </summary>
        public void clearPortableFocus(FocusableView sender = null)
        {
            // Does nothing outside numpad mode, so repeated calls never persist twice.
            if (!this.isNumpadMode)
            {
                return;
            }
            // Persist must come before _unhook, which nulls the callback.
            this._currentPersistCallback?.Invoke();
            this._unhook();
            this.isNumpadMode = false;
            this.requestViewsToClearInteraction(sender);
            this.updateNumpadLayout();
        }

        /// <summary>
        /// May be called externally to start scrolling to a specific item.
        /// </summary>
        public void scrollToView(IPortableView viewWithinScrollview, rectangle? rectWithinView)
        {
            var viewFrame = viewWithinScrollview.frame;
            // A null rect means the whole view. A view at (10,200) with rect (0,5,100,20) scrolls
            // to (10,205,100,20).
            var rect = rectWithinView ?? new rectangle(0, 0, viewFrame.width, viewFrame.height);
            this.scrollFrameIntoView(new rectangle(viewFrame.x + rect.x, viewFrame.y + rect.y, rect.width, rect.height));
        }

        /// <summary>
        /// Wires up value selection from within a ScrollView to the currently focused control.
        /// </summary>
        private void wireUpSelectionToNumpadCallback(BindableLabelController controller, jalrofen.config.LightweightUserUnitsFacade units)
        {
            this._numpad?.wireUpSelectionToNumpad(controller, controller.readFromModel().units is { } shown ? units?.withUnit(shown.measurementType.Value, shown) : units);   // the value's kind in the unit its input shows
        }
    }
}
