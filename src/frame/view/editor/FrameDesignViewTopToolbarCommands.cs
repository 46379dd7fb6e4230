/*
 * On a save tap, waits for the controller to refresh its cached local state.
 */
namespace frame.view.editor.view
{
	internal partial class FrameDesignViewTopToolbar
	{
		async void onSaveFileClicked ()
		{
			await _controller.updateCachedLocalState ();
		}
	}
}
