/*
 * Interfaces for loads and supports: a settable id and category, and for things on a beam an id,
 * type, display reference position and right-side display units, with an added position or angle
 * where needed.
 */
using jalrofen.numerics;
using ixtaro.numerics;

namespace ixsavo.model.design.loads
{
	// Common properties of all loads and supports
	interface ILoad
	{
		string id {get;set;}
		string category {get;set;}
	}

	interface IThingOnABeam
	{
		string id {get;}
		value_with_units displayReferencePosition {get;}
		unit_info rightSideDisplayUnits {get;set;}
		string type {get;}
	}

	interface SinglePointThingOnABeam : IThingOnABeam
	{
		value_with_units position {get;set;}
	}

	interface HasAngle
	{
		/// <summary>
		/// Nullable, so a thing may have no angle at all.
		/// </summary>
		value_with_units? angle {get;set;}
	}
}
