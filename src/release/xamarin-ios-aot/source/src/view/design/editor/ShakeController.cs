using jalrofen.core;
using ixsavo.view.design.controller;
using jalrofen.utils;
using jalrofen.view;
using Foundation;
using UIKit;

namespace ixsavo.view.design.editor
{
    internal class ShakeController
    {
        INativeAlert alert;

        public BeamDesignViewController appController;
        FocusContext _focusContext;
        public FocusContext focusContext { set {} }

        public void wireEvents () {}
        public void unwireEvents () {}

        async System.Threading.Tasks.Task onShakeIt () {}
    }
}
