using ixsavo.model.design;

namespace ixsavo.view.design.controller
{
	class DesignViewModelController
	{
		BeamDesignViewController _controller;

		public BeamDesignViewController controller { set { _controller = value; } }

		public void load(BeamAnalysisModel design)
		{
			_controller.modelReadWrite.write(()=>
			{
				this._controller.model.collection = design.collection;

				this._controller.model.design = design;
			});
		}
		public void persist()
		{
		}
	}
}
