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
		// the strength checks take the shape by its designation, turned a quarter it is loaded about its minor axis
		design.crossSection = new geometry_model { renderHint = shapeInfo.model?.renderHint, area = shapeInfo.Area, momentOfInertia = System.Math.Round(degreesClockwise / 90.0) % 2 == 0 ? shapeInfo.Ix : shapeInfo.Iy };
		// The reference is added through a with-copy so the area and inertia set just above are
		// kept. The rotation is stored as given, while the inertia choice rounds to quarter turns:
		// 90 or -90 takes Iy, 180 takes Ix, and 135 (1.5 rounds to even 2) takes Ix.
		design.crossSection = design.crossSection with { reference = new cross_section_reference { designationId = shapeInfo.designationId, designationSI = shapeInfo.designationSI, designationUS = shapeInfo.designationFPS, rotation = degreesClockwise } };
	}
}
