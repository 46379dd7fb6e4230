/*
 * Gives each cross-section shape a serializer whose setValues registers, on inherited bounds, how
 * values are written back into a section. Every serializer binds the material to the string stored
 * under materialProp. It removes the section's last material entry and then adds that string. Each
 * dimension bound gets a setter that calls removeLast on invariants, then add with the value d on
 * the result. The shapes differ only in which dimension bounds they set: thickness with height and
 * width, tf and tw with height and width, height and width alone, thickness with outer diameter,
 * or outer diameter alone.
 */
using beamer.model.crosssection;
using beamer.model.invariant;
using beamer.model.material;
using ixtaro.numerics;
using jalrofen.config;
using jalrofen.drawing.primitives;
using jalrofen.drawing.shapes;
using jalrofen.app;
using static beamer.model.crosssection.crossSectionFactories;
using ixtaro.numerics.vector;
using ixtaro.numerics.matrix;
using static beamer.model.invariant.factories;
using static jalrofen.services.materials.materials;
using static jalrofen.drawing.shapes.shape_factories;
using beamer.model.shape;
using ixsavo.model.design;
using jalrofen.services;
using static jalrofen.json_serialization.JYson;
using beamer.model.description;
using jalrofen.format;
using jalrofen.json_serialization;
using static ixsavo.crosssection.serialization.CrossSectionSerialization;

namespace ixsavo.crosssection.serialization.serializers
{
    /// <summary>
    /// Angles bind material, thickness, height and width; the channel, lipped and rectangular pipe
    /// serializers repeat these same four bindings.
    /// </summary>
    internal class AngleSerializer : CrossSectionSerializer<AngleCrossSection>
    {
        /// <summary>
        /// Registers setters only; no dimension is read from source here, since each dimension
        /// setter receives its value as the parameter d.
        /// </summary>
        public override void setValues(serialized_section source)
        {
            // The ! only silences the compiler's nullable warning and has no run-time effect, so
            // whatever stringField returns, null included, is what reaches add.
            materialBound.set(cs => { cs.material.removeLast(); cs.material.add(source.stringField(materialProp)!); });
            // The setter always acts on the end of invariants: removeLast first, then add with d.
            thicknessBound.set((cs, d) => cs.invariants.removeLast().add(d));
            height_Bound.set((cs, d) => cs.invariants.removeLast().add(d));
            width_Bound.set((cs, d) => cs.invariants.removeLast().add(d));
        }
    }

    /// <summary>
    /// Same four bindings as the angle serializer, typed for CChannelCrossSection.
    /// </summary>
    internal class CChannelSerializer : CrossSectionSerializer<CChannelCrossSection>
    {
        public override void setValues(serialized_section source)
        {
            materialBound.set(cs => { cs.material.removeLast(); cs.material.add(source.stringField(materialProp)!); });
            thicknessBound.set((cs, d) => cs.invariants.removeLast().add(d));
            height_Bound.set((cs, d) => cs.invariants.removeLast().add(d));
            width_Bound.set((cs, d) => cs.invariants.removeLast().add(d));
        }
    }

    /// <summary>
    /// Uses separate tf_Bound and tw_Bound in place of one thickness bound, giving four dimension
    /// bindings after the material; TBeamSerializer has the same set.
    /// </summary>
    internal class IBeamSerializer : CrossSectionSerializer<IBeamCrossSection>
    {
        public override void setValues(serialized_section source)
        {
            materialBound.set(cs => { cs.material.removeLast(); cs.material.add(source.stringField(materialProp)!); });
            tf_Bound.set((cs, d) => cs.invariants.removeLast().add(d));
            tw_Bound.set((cs, d) => cs.invariants.removeLast().add(d));
            height_Bound.set((cs, d) => cs.invariants.removeLast().add(d));
            width_Bound.set((cs, d) => cs.invariants.removeLast().add(d));
        }
    }

    /// <summary>
    /// Binds the same thickness, height and width as plain angles; no separate lip bound is set
    /// here.
    /// </summary>
    internal class LippedAngleSerializer : CrossSectionSerializer<LippedAngleCrossSection>
    {
        public override void setValues(serialized_section source)
        {
            materialBound.set(cs => { cs.material.removeLast(); cs.material.add(source.stringField(materialProp)!); });
            thicknessBound.set((cs, d) => cs.invariants.removeLast().add(d));
            height_Bound.set((cs, d) => cs.invariants.removeLast().add(d));
            width_Bound.set((cs, d) => cs.invariants.removeLast().add(d));
        }
    }

    /// <summary>
    /// Reuses the plain channel's four bindings, with no extra dimension for the lip.
    /// </summary>
    internal class LippedCChannelSerializer : CrossSectionSerializer<LippedCChannelCrossSection>
    {
        public override void setValues(serialized_section source)
        {
            materialBound.set(cs => { cs.material.removeLast(); cs.material.add(source.stringField(materialProp)!); });
            thicknessBound.set((cs, d) => cs.invariants.removeLast().add(d));
            height_Bound.set((cs, d) => cs.invariants.removeLast().add(d));
            width_Bound.set((cs, d) => cs.invariants.removeLast().add(d));
        }
    }

    /// <summary>
    /// Material, thickness, height and width, matching the angle and channel serializers.
    /// </summary>
    internal class LippedZSerializer : CrossSectionSerializer<LippedZCrossSection>
    {
        public override void setValues(serialized_section source)
        {
            materialBound.set(cs => { cs.material.removeLast(); cs.material.add(source.stringField(materialProp)!); });
            thicknessBound.set((cs, d) => cs.invariants.removeLast().add(d));
            height_Bound.set((cs, d) => cs.invariants.removeLast().add(d));
            width_Bound.set((cs, d) => cs.invariants.removeLast().add(d));
        }
    }

    /// <summary>
    /// Binds one thickness together with height and width, the same set as the open shapes.
    /// </summary>
    internal class RectangularPipeSerializer : CrossSectionSerializer<RectangularPipeCrossSection>
    {
        public override void setValues(serialized_section source)
        {
            materialBound.set(cs => { cs.material.removeLast(); cs.material.add(source.stringField(materialProp)!); });
            thicknessBound.set((cs, d) => cs.invariants.removeLast().add(d));
            height_Bound.set((cs, d) => cs.invariants.removeLast().add(d));
            width_Bound.set((cs, d) => cs.invariants.removeLast().add(d));
        }
    }

    /// <summary>
    /// Has no thickness bound: only material, height and width, three bindings in all.
    /// </summary>
    internal class RectangularSolidSerializer : CrossSectionSerializer<RectangularSolidCrossSection>
    {
        public override void setValues(serialized_section source)
        {
            materialBound.set(cs => { cs.material.removeLast(); cs.material.add(source.stringField(materialProp)!); });
            height_Bound.set((cs, d) => cs.invariants.removeLast().add(d));
            width_Bound.set((cs, d) => cs.invariants.removeLast().add(d));
        }
    }

    /// <summary>
    /// Binds thickness and outerDiameterBound, with no height or width bound.
    /// </summary>
    internal class RoundPipeSerializer : CrossSectionSerializer<RoundPipeCrossSection>
    {
        public override void setValues(serialized_section source)
        {
            materialBound.set(cs => { cs.material.removeLast(); cs.material.add(source.stringField(materialProp)!); });
            thicknessBound.set((cs, d) => cs.invariants.removeLast().add(d));
            outerDiameterBound.set((cs, d) => cs.invariants.removeLast().add(d));
        }
    }

    /// <summary>
    /// The smallest set: material plus the outer diameter alone.
    /// </summary>
    internal class RoundSolidSerializer : CrossSectionSerializer<RoundSolidCrossSection>
    {
        public override void setValues(serialized_section source)
        {
            materialBound.set(cs => { cs.material.removeLast(); cs.material.add(source.stringField(materialProp)!); });
            outerDiameterBound.set((cs, d) => cs.invariants.removeLast().add(d));
        }
    }

    /// <summary>
    /// Same bindings as IBeamSerializer (tf, tw, height, width), differing only in the
    /// CrossSectionSerializer type argument.
    /// </summary>
    internal class TBeamSerializer : CrossSectionSerializer<TBeamCrossSection>
    {
        public override void setValues(serialized_section source)
        {
            materialBound.set(cs => { cs.material.removeLast(); cs.material.add(source.stringField(materialProp)!); });
            tf_Bound.set((cs, d) => cs.invariants.removeLast().add(d));
            tw_Bound.set((cs, d) => cs.invariants.removeLast().add(d));
            height_Bound.set((cs, d) => cs.invariants.removeLast().add(d));
            width_Bound.set((cs, d) => cs.invariants.removeLast().add(d));
        }
    }
}
