using ixsavo.model.design;

namespace ixsavo.view.design.controller
{
	class DesignViewModelController
	{
		BeamDesignViewController _controller;

		public BeamDesignViewController controller { set { _controller = value; } }

		public void load(BeamAnalysisModel design)
		{
			// Collection and design are set together under the write lock; the beam view is synced
			// only after the lock is released.
			_controller.modelReadWrite.write(()=>
			{
				this._controller.model.collection = design.collection;

				this._controller.model.design = design;
			});
			_controller.syncBeamView();
		}

		/// <summary>Keeps the design, as it stands, in its collection on the device (a design with no id or collection is not kept).</summary>
		public void persist()
		{
			var design = _controller.model.design as BeamAnalysisFile;
			if (design?.id == null || _controller.model.collection is not string collection || !jalrofen.app.user_context.daos.TryGetValue(collection, out var dao)) return;
			dao.store(_controller.userContext, design);
		}
	}
}
