using beamer.model;
using beamer.model.shape;
using jalrofen;
using jalrofen.config;
using ixtaro.bounds;
using ixtaro.numerics;
using ixsavo.model.design;
using ixsavo.service.calculation;

namespace ixsavo.calculation;

/// <summary>
/// Applies a <see cref="ShapeInfo"/> to an <see cref="IBeamSetupModel"/>.
/// </summary>
static class ApplyCrossSectionService
{
	/// <summary>
	/// Applies a <see cref="ShapeInfo"/> to an <see cref="IBeamSetupModel"/>.
	/// </summary>
	public static void applyShapeInfo
	(
		IBeamSetupModel design,
		ShapeInfo shapeInfo,
		int degreesClockwise,
		LightweightUserUnitsFacade userUnits,
		value_with_units? beamLength)
	{
		// No need to copy shape info, as it's already normalized
		design.crossSection = shapeInfo;
		design.strength.shape = shapeInfo.calculation_type;
		design.geometry.angle = ixsavo.model.design.loads.Angle.zero + ixsavo.model.design.loads.Angle.FromDegrees(degreesClockwise);
	}
}
