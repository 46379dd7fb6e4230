using System;
using jalrofen.vectors;
using System.Runtime.CompilerServices;

namespace ixsavo.view.beam.controller
{
    /// <summary>
    /// A particle behaves according to the equations of motion and loosely responds to forces.
    /// </summary>
    class ParticlePhysicsController
    {
        /// <summary>
        /// The velocity.
        /// </summary>
        public Vector Velocity;

        /// <summary>
        /// The position.
        /// </summary>
        public Vector Position;

        /// <summary>
        /// The acceleration.
        /// </summary>
        public Vector Acceleration;

        protected Action<ParticlePhysicsController> callback;

        public double dT;
        public double T;

        /// <summary>
        /// Velocity is updated first and the new velocity moves the position. Example: a=2, v=0,
        /// dT=0.5 gives v=1, and the position moves 0.5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void step (double dT)
        {
            this.dT = dT;
            T += dT;
            Velocity += Acceleration * dT;
            Position += Velocity * dT;
            // Runs after the state has advanced; with no callback this is skipped.
            callback?.Invoke(this);
        }
    }
}
