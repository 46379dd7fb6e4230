/*
 * A distributed force view with no behaviour of its own; all layout and drawing come from
 * DistributedForceView.
 */
using jalrofen.core;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common;
using ixsavo.model.beam;
using ixsavo.view.beam;
using ixsavo.view.beam.controller;
using beamer.common.render;

namespace ixsavo.view.beam.loads
{
	class BeamWeightView : DistributedForceView
	{
		public BeamWeightView() : base()
		{ }
	}
}
