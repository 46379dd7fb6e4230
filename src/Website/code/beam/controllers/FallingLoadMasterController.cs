/*
 * Tracks the loads that are falling and drives them with a repeating timed animation on the beam's
 * plot view. Each frame asks beamController.updateFallingLoads to advance every load and drops
 * those for which it returns false; when an animation ends, it restarts while any load remains.
 */
using System;
using System.Runtime.CompilerServices;

using jalrofen.utils;

namespace ixsavo.view.beam.controller
{
    class FallingLoadMasterController
    {
        IAnimationService _animationService;
        public IAnimationService animationService { get => _animationService; set => _animationService = value; }

        public BeamInteractionController beamController;

        /// <summary>
        /// Because this is a set, adding a load that is already falling keeps a single entry.
        /// </summary>
        readonly System.Collections.Generic.HashSet<AbstractLoadOrSupportInteractionController> fallingLoads = new System.Collections.Generic.HashSet<AbstractLoadOrSupportInteractionController>();
        readonly jalrofen.system.Lockable fallingLoadsLockable = new jalrofen.system.Lockable();

        /// <summary>The loads falling now.</summary>
        public AbstractLoadOrSupportInteractionController[] loads { get { using (fallingLoadsLockable) return System.Linq.Enumerable.ToArray(fallingLoads); } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void beginLoadFallingAnimation (AbstractLoadOrSupportInteractionController[] loads)
        {
            using (fallingLoadsLockable) {
                foreach (var load in loads) {
                    this.fallingLoads.Add(load);

                    // This runs for every passed load, even one the set already held.
                    load.label.beginFallingAnimation();
                }
            }

            // This runs after the using block ends; a null loads array throws in the foreach
            // before this line is reached.
            triggerOrRefreshAnimationLoop();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void triggerOrRefreshAnimationLoop ()
        {
            Action<ITransitionController> animationCallback = (controller) => {
                // Refresh the animation loop
                if (fallingLoads.Count > 0) triggerOrRefreshAnimationLoop();
            };

            // The same 0.1 serves as the frame interval given to the service and the step given to
            // updateFallingLoads, so each frame advances the model by one interval.
            var timeInterval = 0.1;

            // Really long animation time here:
            _animationService.beginTimedAnimation(this.beamController.plotView, 100, timeInterval, (frameOperation) => {
                using (fallingLoadsLockable) {
                    fallingLoads.RemoveWhere(load => !this.beamController.updateFallingLoads(load, timeInterval));
                }
            }, animationCallback);
        }
    }
}
