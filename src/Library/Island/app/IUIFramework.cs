/*
 * Contract that a platform layer implements so shared UI code can build native views and alerts,
 * run work on the main thread, animate, push controllers, open links and stores, share, and save
 * or write files. The termination callback is write-only, so shared code can register it but never
 * read it back.
 */
using jalrofen.app;
using jalrofen.view;
using System.Threading.Tasks;

namespace jalrofen.app {
	interface IUIFramework
	{
		System.Action appWillTerminate { set; }

		void init();
		T createNativeView<T>(jalrofen.view.INativeViewFactoryArguments viewFactoryArgs)
		where T: jalrofen.view.INativeView;
		jalrofen.view.INativeAlert createAlert();

		void runOnMainThread(System.Action a);
		void runOnMainThreadAsync(System.Action a);
		/// <summary>
		/// When both overloads are in scope, C# binds an async lambda to this Func&lt;Task&gt;
		/// overload rather than to the Action one, so the platform receives a task instead of an
		/// async void delegate.
		/// </summary>
		void runOnMainThreadAsync(System.Func<System.Threading.Tasks.Task> a);

		/// <summary>
		/// Both then and mainAnimationView default to null, so callers may pass only the animation
		/// body and its duration.
		/// </summary>
		void animation(System.Action to, double duration, System.Action then = null, jalrofen.view.IPortableView mainAnimationView=null);
		void pushp<T>(jalrofen.app.user_context userContext, object context, jalrofen.core.config.activity_props props, System.Action<object> onPop = null) 
		where T: jalrofen.view.IPortableController;
		jalrofen.view.Padding screenSafeAreaInsets { get; }

		void openAppInStore(jalrofen.view.AppToAppLink link);
		bool tryOpenApp(jalrofen.view.AppToAppLink link);
		void openUrl(string url);
		void requestReview();
		void shareAction(string title, string subtitle, string url, jalrofen.view.INativeView sourceView);

		void clearNativeFocus();

		void clearPortableFocus(jalrofen.view.FocusableView sender);

		Task<bool> saveFileDialog(string title, string subtitle, byte[] data, string fileName, string fileType, jalrofen.view.INativeView view);
		Task writeToFile(jalrofen.view.INativeView view, string url, byte[] data, string fileType);

	}
}
