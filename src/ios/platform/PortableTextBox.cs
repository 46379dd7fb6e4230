/*
 * A portable text box that forwards text, colour, font and placeholder settings to its native text
 * box, on the native thread when there is one.
 */
using System;
using UIKit;
using Foundation;
using Portable;
using jalrofen.view;
using jalrofen.drawing;
using CoreGraphics;
using System.Runtime.CompilerServices;

namespace jalrofen.view
{
	class PortableTextBox : APortableView<INativeTextBox>, LabelView, IPortableView
	{
		public String Text { [MethodImpl(MethodImplOptions.NoInlining)] set { runInNativeThreadIfThereIsOne(() => nativeView.text = value); } }
        public color TextColor { [MethodImpl(MethodImplOptions.NoInlining)] set { runInNativeThreadIfThereIsOne(() => nativeView.foreground = value); } }
        public Font Font { [MethodImpl(MethodImplOptions.NoInlining)] set { runInNativeThreadIfThereIsOne(() => nativeView.font = value); } }
        public String placeholder { [MethodImpl(MethodImplOptions.NoInlining)] set { runInNativeThreadIfThereIsOne(() => nativeView.placeholder = value); } }
        public color placeholderColor { [MethodImpl(MethodImplOptions.NoInlining)] set { runInNativeThreadIfThereIsOne(() => nativeView.placeholderColor = value); } }
        private Action<string> valueChangedHandler;
        /// <summary>
        /// The handler is kept in valueChangedHandler as well. It is pushed to the native view only
        /// if that view already exists when runInView runs the assignment.
        /// </summary>
        public Action<String> onValueChanged { [MethodImpl(MethodImplOptions.NoInlining)] set { runInView(() => { valueChangedHandler = value; if(nativeView != null) nativeView.onValueChanged = value; }); } }
	}
}
