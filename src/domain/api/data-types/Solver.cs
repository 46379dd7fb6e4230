/*
 * Immutable init-only records hold solver outcome flags: a public one that adds load and support
 * display hints, and an internal one that can carry an exception.
 */
using System;

namespace frame.model.api
{
	public record frame_solver_output_flags
	{
		public bool success { get; init; } = false;
		public bool fatalError { get; init; } = false;
		public bool displayAddOneLoad { get; init; } = false;
		public bool displayAddOneSupport { get; init; } = false;
		public bool displayAddMoreSupports { get; init; } = false;
		public bool equilibriumChecksFailed { get; init; } = false;
		/// <summary>
		/// Unlike the other flags, this one is nullable and starts as null rather than false.
		/// </summary>
		public bool? someLoadsIgnored { get; init; } = null;
	}

	public record internal_solver_output_flags
	{
		public bool success { get; init; } = false;
		public bool fatalError { get; init; } = false;
		public bool equilibriumChecksFailed { get; init; } = false;
		public Exception? exception { get; init; } = null;
	}
}
