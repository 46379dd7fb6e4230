/*
 * A UITextField adapted to the INativeView contract that the portable view layer drives. Its
 * setters map portable properties such as text, colour, font, frame and visibility onto the UIKit
 * ones. Wiring events registers the field with KeyboardManager under its owning portable view, and
 * unwiring removes that registration. The field acts as a leaf: its subview list is null, and
 * adding or removing a subview throws.
 */
using System;
using UIKit;
using Portable;
using jalrofen.view;
using jalrofen.drawing;
using CoreGraphics;
using Foundation;
using jalrofen.vectors;
using System.Runtime.CompilerServices;

namespace jalrofen.view
{
	class BaseNativeIosLabel : UITextField, INativeView
	{
		private IPortableView ownerView;
		public IPortableView portableView { get => ownerView; [MethodImpl(MethodImplOptions.NoInlining)] set { ownerView = value; } }
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void wireEvents()
		{
			// Passes whatever ownerView holds, so portableView should be set first; otherwise null
			// is registered as the owner.
			KeyboardManager.registerViewForUpdates(this, ownerView);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void unwireEvents()
		{
			KeyboardManager.unregisterViewForUpdates(this);
		}
		public string text { [MethodImpl(MethodImplOptions.NoInlining)] set { Text = value; relayout(); } }
		/// <summary>
		/// A null colour falls back to black instead of being converted.
		/// </summary>
		public color foreground { [MethodImpl(MethodImplOptions.NoInlining)] set { TextColor = value == null ? UIColor.Black : value.toUIColor(); } }
		public Font font { [MethodImpl(MethodImplOptions.NoInlining)] set { Font = value.toUIFont(); relayout(); } }
		public double alpha { [MethodImpl(MethodImplOptions.NoInlining)] set { Alpha = (nfloat)value; } }
		public bool hidden { [MethodImpl(MethodImplOptions.NoInlining)] set { Hidden = value; } }
		public rectangle frame { [MethodImpl(MethodImplOptions.NoInlining)] set { Frame = value.toCGRect(); relayout(); } }
		public color backgroundColor { [MethodImpl(MethodImplOptions.NoInlining)] set { BackgroundColor = value.toUIColor(); } }
		/// <summary>
		/// This setter and isMeasuring write the same flag, so the last one set wins; clearing
		/// either re-enables touches even while the other is still true.
		/// </summary>
		public bool isAnimating { [MethodImpl(MethodImplOptions.NoInlining)] set { UserInteractionEnabled = !value; } }
		public bool isMeasuring { [MethodImpl(MethodImplOptions.NoInlining)] set { UserInteractionEnabled = !value; } }
		/// <summary>
		/// Callers that walk subviews get null here, not an empty array.
		/// </summary>
		public INativeView[] subviews { [MethodImpl(MethodImplOptions.NoInlining)] get => null; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void addSubviews(INativeView[] views)
		{
			// Adding children is refused because the text field is a leaf in the view tree.
			throw new System.Exception("cant call this!!!!!!!!!!!!!!!");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void removeSubview(INativeView view)
		{
			throw new System.Exception("cant call this!!!!!!!!!!!!!!!");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void invalidate()
		{
			// Clears the text only when the owner has a parent whose native view is a hidden
			// UIView other than this field.
			if(null != ownerView && ownerView.Parent?.nativeView?.self is UIView container && container.Hidden && ownerView.Parent.nativeView != this )
			{
				text = null;
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void relayout()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void create()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void destroy()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void performHapticFeedback(HapticFeedback strength)
		{
		}
		private bool acceptsKeyboard = true;
		public bool acceptKeyboardEvents { [MethodImpl(MethodImplOptions.NoInlining)] set { acceptsKeyboard = value; } }
	}
}
