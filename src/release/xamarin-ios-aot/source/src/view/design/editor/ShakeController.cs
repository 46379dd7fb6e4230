/*
 * Shaking the device offers to undo the last change. The controller is captured from the view at
 * construction, style creates the native alert, and the other methods use that alert. shake checks
 * that an undo exists, awaits the alert and calls editUndo only when "Undo" is pressed.
 */
using jalrofen.core;
using ixsavo.view.design.controller;
using jalrofen.utils;
using jalrofen.view;
using Foundation;
using UIKit;
using jalrofen.app;

namespace ixsavo.view.design.editor
{
    /// <summary>Shaking the device offers to undo the design screen's last change.</summary>
    internal class ShakeController
    {
        INativeAlert alert;

        public BeamDesignViewController appController;
        FocusContext _focusContext;
        public FocusContext focusContext { set { _focusContext = value; } }

        /// <summary>
        /// The controller is read once here, so a later change to view.controller is not followed.
        /// </summary>
        public ShakeController (DesignView view) { appController = view.controller; }

        public void style ()
        {
            alert = Platform.Current.UIFramework.createAlert ();
            // The button caption "Undo" is matched by text in onShakeIt, so both strings must
            // change together.
            alert.initialize ("Undo the last change?", "Undo", null, "Cancel");
        }

        public void wireEvents () => alert?.wireEvents ();
        public void unwireEvents () => alert?.unwireEvents ();

        /// <summary>
        /// The task is discarded, so the caller neither waits for the alert nor observes an
        /// exception from it.
        /// </summary>
        public void shake () => _ = onShakeIt ();

        async System.Threading.Tasks.Task onShakeIt ()
        {
            // With nothing to undo, no alert appears.
            if (!appController.undoHistoryController.canUndo) return;
            var response = await alert.show ();
            if (response.buttonText == "Undo") appController.editUndo ();
        }
    }
}
