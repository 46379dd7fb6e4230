using System;
using UIKit;
using Foundation;
using jalrofen.vectors;
using System.Runtime.CompilerServices;

namespace jalrofen.view
{
	struct touch_args
	{
		private Vector locationValue;
		private Vector velocityValue;
		private bool isMouseValue;
		public Vector location { get => locationValue; [MethodImpl(MethodImplOptions.NoInlining)] set { locationValue = value; } }
		public Vector velocity { get => velocityValue; [MethodImpl(MethodImplOptions.NoInlining)] set { velocityValue = value; } }
		public Boolean isMouse { get => isMouseValue; [MethodImpl(MethodImplOptions.NoInlining)] set { isMouseValue = value; } }
    }
}
