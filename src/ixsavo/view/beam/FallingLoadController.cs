using jalrofen.physics;


namespace ixsavo.view.beam.controller
{
	class FallingLoadController : ParticlePhysicsController
	{
		/// <summary>
		/// This is the model that we're managing. We use it to set the position and rotation, and load/missing load rendering.
		/// </summary>
		public AbstractLoadOrSupportInteractionController loadController;

		public bool isWithinVisibleRegion;

		/// <summary>Screen gravity, in points per second squared.</summary>
		const double gravity = 2000;

		public FallingLoadController()
		{
			// Each physics tick moves the load's view to the particle's position.
			callback = updateLoadControllerOnTick;
		}

		/// <summary>The load leaves from where it is drawn, as fast as the finger let it go, and falls.</summary>
		public void initFall()
		{
			var view = loadController.loadView;
			Position = view.currentState.screenLoadOrigin;
			Velocity = view.dragVelocity;
			// Constant acceleration along +y, with no horizontal pull.
			Acceleration = new jalrofen.vectors.Vector(0, gravity);
			T = 0;
			isWithinVisibleRegion = true;
		}

		private void updateLoadControllerOnTick(ParticlePhysicsController physicsController)
		{
			var view = loadController.loadView;
			view.nextState.screenLoadOrigin = physicsController.Position;
			view.layoutGlyph();
			view.commitViewState();
			// The bounds are grown by the load's height so the load has left the screen before it
			// counts as out of sight.
			isWithinVisibleRegion = loadController.beamView.bounds.outset(view.renderRectangle.height).contains(physicsController.Position);
		}

		public override void step(double dT)
		{
			// No more stepping once out of sight, so a finished fall costs nothing.
			if (!isWithinVisibleRegion) return;
			base.step(dT);
		}
	}
}
