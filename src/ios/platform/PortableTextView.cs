using System;
using UIKit;
using Portable;
using jalrofen.view;
using jalrofen.drawing;
using CoreGraphics;
using System.Runtime.CompilerServices;

namespace jalrofen.view
{
	/// <summary>
	/// A text view whose setters forward to the native view on its thread.
	/// </summary>
	class PortableTextView : APortableView<INativeTextView>, LabelView, IPortableView
	{
		public String Text { [MethodImpl(MethodImplOptions.NoInlining)] set { runInNativeThreadIfThereIsOne(() => nativeView.text = value); } }
        public color TextColor { [MethodImpl(MethodImplOptions.NoInlining)] set { runInNativeThreadIfThereIsOne(() => nativeView.foreground = value); } }
        public Font Font { [MethodImpl(MethodImplOptions.NoInlining)] set { runInNativeThreadIfThereIsOne(() => nativeView.font = value); } }
        public String placeholder { [MethodImpl(MethodImplOptions.NoInlining)] set { runInNativeThreadIfThereIsOne(() => nativeView.placeholder = value); } }
        public color placeholderColor { [MethodImpl(MethodImplOptions.NoInlining)] set { runInNativeThreadIfThereIsOne(() => nativeView.placeholderColor = value); } }
        public Boolean editable { [MethodImpl(MethodImplOptions.NoInlining)] set { runInNativeThreadIfThereIsOne(() => nativeView.editable = value); } }
		public string text { set => Text = value; }
		/// <summary>The text's size in the default face.</summary>
		public int font_size { set => Font = new Font(Font.Default.name, value); }
		/// <summary>The font of the note shown (and of the text typed in).</summary>
		public void noteFont(Font font) => Font = font;
		/// <summary>
		/// noteFont and inputFont set the same Font, so the last call wins.
		/// </summary>
		public void inputFont(Font font) => Font = font;
		/// <summary>No background of its own: what lies behind shows through.</summary>
		public bool transparent { set { if (value) Background = color.clear; } }
		/// <summary>The width of the caret and whether the expand icon is hidden (the native view draws its own caret and has no icon).</summary>
		public int caretWidth { get; set; }
		/// <summary>
		/// caretWidth and hideExpandIcon are only stored; nothing here reads them.
		/// </summary>
		public bool hideExpandIcon { get; set; }
		/// <summary>The frame changed: the text lays out anew.</summary>
		public void FrameChanged() => setNeedsLayout();
		/// <summary>
		/// Clearing sets an empty string, not null.
		/// </summary>
		public void clear() => Text = "";
		/// <summary>
		/// The cast throws if the native view is not a UITextView.
		/// </summary>
		public void becomeFirstResponder() => runInNativeThreadIfThereIsOne(() => ((UITextView)nativeView).BecomeFirstResponder());
		/// <summary>Raised with the text as the user types it.</summary>
		public event Action<string> TextChanged { add { textChanged += value; onValueChanged = v => textChanged?.Invoke(v); } remove => textChanged -= value; }
		/// <summary>
		/// Each add reinstalls one forwarder that calls every subscriber; after the last remove it
		/// stays and, through ?.Invoke, does nothing.
		/// </summary>
		private Action<string> textChanged;
		private Action<string> valueChangedHandler;
		/// <summary>
		/// The handler is kept even with no native view yet; it is passed on only if one exists.
		/// </summary>
		public Action<String> onValueChanged { [MethodImpl(MethodImplOptions.NoInlining)] set { runInView(() => { valueChangedHandler = value; if(nativeView != null) nativeView.onValueChanged = value; }); } }
	}
}
