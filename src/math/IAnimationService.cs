/*
 * Declares one call that starts a timed animation with two controller callbacks.
 */
using System;

namespace jalrofen.utils
{
	interface IAnimationService
	{
		void beginTimedAnimation(object view, double duration, double timeInterval, Action<ITransitionController> frame, Action<ITransitionController> then);
	}
}
