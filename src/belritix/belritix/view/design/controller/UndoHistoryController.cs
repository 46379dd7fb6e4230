using ixsavo.view.controllers;
using ixsavo.view.models;
using ixsavo.model.design;
using Newtonsoft.Json.Linq;
using YamlDotNet.RepresentationModel;
using jalrofen.gfx;

namespace ixsavo.view.design.controller
{
	class BeamUndoHistoryController : UndoHistoryController
	{
		System.Action<string,BeamAnalysisModel> _onResume;

		public System.Action<string,BeamAnalysisModel> onResume
		{
			set
			{
				this._onResume = value;
			}
		}
	}
}
