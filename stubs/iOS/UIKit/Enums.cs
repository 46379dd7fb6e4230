// Part of the iOS stand-in (stubs/iOS): the UIKit enumerations the app names.
namespace UIKit
{
    public enum UIStatusBarStyle { Default, LightContent, DarkContent }
    public enum UIUserInterfaceStyle { Unspecified, Light, Dark }
    public enum UIInterfaceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }
    public enum UIEventSubtype { None, MotionShake }
    public enum UIAlertActionStyle { Default, Cancel, Destructive }
    public enum UIAlertControllerStyle { ActionSheet, Alert }
    public enum UIImpactFeedbackStyle { Light, Medium, Heavy, Soft, Rigid }
    public enum UIDocumentPickerMode { Import, Open, ExportToService, MoveToService }
    public enum UIDocumentState { Normal = 0, Closed = 1, InConflict = 2, SavingError = 4, EditingDisabled = 8 }
    public enum UIGestureRecognizerState { Possible, Began, Changed, Ended, Cancelled, Failed }
    public enum UIUserInterfaceIdiom { Unspecified = -1, Phone, Pad }
    [System.Flags] public enum UIRectEdge { None = 0, Top = 1, Left = 2, Bottom = 4, Right = 8, All = 15 }
    public enum UIKeyboardHidUsage
    {
        Keyboard1 = 30, Keyboard2, Keyboard3, Keyboard4, Keyboard5, Keyboard6, Keyboard7, Keyboard8, Keyboard9, Keyboard0,
        KeyboardReturnOrEnter, KeyboardEscape, KeyboardDeleteOrBackspace, KeyboardTab, KeyboardSpacebar,
    }
}
