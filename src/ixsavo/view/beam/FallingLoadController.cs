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

		public FallingLoadController()
		{
		}

		public void initFall()
		{
		}

		private void updateLoadControllerOnTick(ParticlePhysicsController physicsController)
		{
		}

		public override void step(double dT)
		{

		}
	}
}
