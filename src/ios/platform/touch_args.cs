/*
 * A touch's position, velocity and mouse flag, with loc, locations and all_targets each presenting
 * the single location. Every read of locations or all_targets builds a new one-element collection.
 */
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
		public Vector loc => location;
		/// <summary>The touches of the event (one: the portable views follow one finger).</summary>
		public System.Collections.Generic.List<Vector> locations => new System.Collections.Generic.List<Vector> { location };
		public Vector[] all_targets => locations.ToArray();
    }
}
