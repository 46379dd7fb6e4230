/*
 * Connects the generic undo history to the beam design. The current model is the controller's
 * design, and a snapshot is that design in file form. A snapshot becomes a model again by JSON
 * deserialization into BeamAnalysisFile. Restoring hands that model, with the model's collection,
 * to the onResume callback.
 */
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
		readonly BeamDesignViewController controller;
		readonly bool rejectedValues, enableAddSupports, enableEditBeamLength;

		public BeamUndoHistoryController(BeamDesignViewController controller, bool rejected_values, bool enableAddSupports, bool enableEditBeamLength)
		{
			this.controller = controller;
			this.rejectedValues = rejected_values;
			this.enableAddSupports = enableAddSupports;
			this.enableEditBeamLength = enableEditBeamLength;
		}

		protected override object currentModel => controller.model.design;
		/// <summary>The design as its file holds it: later edits to the design in place leave it as it was.</summary>
		protected override object snapshotOf(object model) => (model as ixsavo.model.PersistedModel)?.asFile();
		/// <summary>
		/// Expects the snapshot to be a JSON string; any other object fails the cast.
		/// </summary>
		protected override object modelOf(object snapshot) => Newtonsoft.Json.JsonConvert.DeserializeObject<BeamAnalysisFile>((string)snapshot);
		/// <summary>
		/// With no onResume callback set, restoring does nothing.
		/// </summary>
		protected override void restore(object model) => _onResume?.Invoke(controller.model.collection, (BeamAnalysisModel)model);

		/// <summary>
		/// Copies the format from the design into the model when the design is a BeamAnalysisFile
		/// with a format; otherwise the model keeps its own.
		/// </summary>
		public override void copyModelSettingsToControllers() =>
			controller.model.write(m => m.format = (m.design as BeamAnalysisFile)?.format ?? m.format);

		public System.Action<string,BeamAnalysisModel> onResume
		{
			set
			{
				this._onResume = value;
			}
		}
	}
}
