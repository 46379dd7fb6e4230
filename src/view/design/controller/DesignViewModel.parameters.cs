/*
 * Maps the edit handlers' reads and writes onto the design, cast to a BeamAnalysisFile. The
 * section, material and limits are records, and each field setter writes back a copy made with
 * `with`, so the file's property is replaced whole. Their getters fall back to a new default when
 * the file holds none, so a read is never null, and setting one field stores that whole default
 * with only the one field changed. The nested limit classes keep the view model and go through it
 * on every access, so each is a live view rather than a snapshot.
 */
using System.Runtime.CompilerServices;
using ixsavo.model.design;
using ixtaro.numerics;

namespace ixsavo.view.design.controller
{
	/// <summary>The design's values as the edit handlers read and write them (the controller's parameters).</summary>
	partial class DesignViewModel
	{
		/// <summary>
		/// The cast throws InvalidCastException if design is not a BeamAnalysisFile, and nearly
		/// every member below goes through it.
		/// </summary>
		BeamAnalysisFile file => (BeamAnalysisFile)design;

		/// <summary>
		/// Writes go straight into the file and add no history step; commit_undoable_change does
		/// that separately.
		/// </summary>
		public value_with_units? length_m { get => file.beamLength; set => file.beamLength = value; }
		public value_with_units? angle { get => file.beamAngle; set => file.beamAngle = value; }
		/// <summary>Takes the design as it stands into the history (the controller sets how).</summary>
		public void commit_undoable_change() => onCommit?.Invoke();
		/// <summary>
		/// While this is unset, commit_undoable_change does nothing.
		/// </summary>
		public System.Action onCommit;

		/// <summary>
		/// Each read makes a new wrapper, which reads and writes applyBeamWeight on the file
		/// itself.
		/// </summary>
		public beam_weight weight => new beam_weight(this);
		/// <summary>Includes the beam's weight (its density times its section's area) in its loads.</summary>
		public void weight_enable_f() => file.applyBeamWeight = true;

		public BeamAnalysisFile beam => file;
		/// <summary>
		/// On the first read, ??= stores an empty set in the file, so callers can add to the
		/// returned set and the additions are kept.
		/// </summary>
		public System.Collections.Generic.HashSet<ixsavo.model.design.loads.LoadModelEx> distributed_loads => file.distributedLoads ??= new();
		/// <summary>
		/// Runs the edit at once and nothing else, so no commit or history step comes with it.
		/// </summary>
		public void manipulateModel(System.Action edit) => edit();

		/// <summary>The beam's section: a library shape (its reference names it) or a custom section.</summary>
		public geometry_model cross_section { get => file.crossSection ?? new geometry_model(); set => file.crossSection = value; }
		/// <summary>
		/// A section without a reference yields the default reference, so its rotation reads as
		/// that default.
		/// </summary>
		public cross_section_reference cross_section_model => cross_section.reference ?? default;
		/// <summary>
		/// Setting the rotation rebuilds both the reference and the section; for example, setting
		/// 90 on a section without a reference stores a default reference whose rotation is 90.
		/// </summary>
		public int cross_section_rotation { get => (int)cross_section_model.rotation; set => cross_section = cross_section with { reference = cross_section_model with { rotation = value } }; }
		/// <summary>
		/// Each set reads the current section, or a fresh default, and writes back a copy in which
		/// only this field has changed.
		/// </summary>
		public value_with_units cs_I { get => cross_section.momentOfInertia; set => cross_section = cross_section with { momentOfInertia = value }; }
		public value_with_units cs_A { get => cross_section.area; set => cross_section = cross_section with { area = value }; }
		/// <summary>The custom section the design's section was last made from, and how many times it was (the design keeps them).</summary>
		public beamer.model.crosssection.CrossSectionModel cross_section_code_defined { get => design.cross_section_code_defined; set => design.cross_section_code_defined = value; }
		public int cs_version { get => design.cs_version; set => design.cs_version = value; }
		/// <summary>The custom section's measures: its inertia and its weight (its area) in the user's units are the design's.</summary>
		public ixsavo.library.beams.model.beam_custom_measures custom_measures
		{
			get => customMeasures;
			set
			{
				customMeasures = value;
				// Only measures that are present are copied, so a value without inertia leaves
				// cs_I as it was, and a null value clears customMeasures but changes neither cs_I
				// nor cs_A.
				if (value?.cs_inertia.HasValue == true) cs_I = value.cs_inertia.value_with_units;
				if (value?.cs_weight.HasValue == true) cs_A = value.cs_weight.value_with_units;
			}
		}
		ixsavo.library.beams.model.beam_custom_measures customMeasures;
		/// <summary>Whether the design's section is read again from its calculation file (a custom section reuses its own).</summary>
		public bool load_cross_section_from_file { get; set; }
		/// <summary>
		/// Kept on the view model alone, not in the design.
		/// </summary>
		public ixsavo.model.safety.level_of_documentation_for_design level_of_documentation_for_design_state { get; set; }

		public material_model material { get => file.material ?? new material_model(); set => file.material = value; }
		public value_with_units E { get => material.elasticModulus; set => material = material with { elasticModulus = value }; }
		public value_with_units materialWeightDensity { get => material.weightDensity; set => material = material with { weightDensity = value }; }

		public limits_model limits { get => file.limits ?? new limits_model(); set => file.limits = value; }
		public string design_method { get => file.designMethod; set => file.designMethod = value; }
		/// <summary>
		/// Kept on the view model, unlike the limits, which live in the file.
		/// </summary>
		public edit.limits.k_method? k_method { get; set; }
		/// <summary>
		/// Each of these reads makes a new wrapper that holds no values of its own.
		/// </summary>
		public shear_limits shear_option => new shear_limits(this);
		public flexure_limits flexure_option => new flexure_limits(this);
		public tension_limits_model tension_limits => new tension_limits_model(this);
		public compression_limits_model compression_limits => new compression_limits_model(this);
		public deflection_limits deflection => new deflection_limits(this);

		/// <summary>A factor of the limits as the cards enter it (a plain number), and as the limits keep it.</summary>
		static value_with_units? factor(decimal? value) => value is decimal d ? value_with_units.fromDouble((double)d, default) : null;
		/// <summary>
		/// Drops the units and keeps only the number; with its overload, each factor property
		/// converts both ways, so the cards see a value with default units while the limits store a
		/// plain decimal.
		/// </summary>
		static decimal? factor(value_with_units? value) => value is value_with_units v ? (decimal)v.value : null;

		public class beam_weight(DesignViewModel m)
		{
			public bool enable { get => m.file.applyBeamWeight; set => m.file.applyBeamWeight = value; }
		}

		public class shear_limits(DesignViewModel m)
		{
			public value_with_units? safety_factor { get => factor(m.limits.shearSafetyFactor); set => m.limits = m.limits with { shearSafetyFactor = factor(value) }; }
			public value_with_units? resistance_factor { get => factor(m.limits.shearResistanceFactor); set => m.limits = m.limits with { shearResistanceFactor = factor(value) }; }
			/// <summary>
			/// The stiffener spacing is stored as given, with its units, unlike the factors that go
			/// through factor.
			/// </summary>
			public value_with_units? stiffener_a { get => m.limits.transverseStiffenerSpacing; set => m.limits = m.limits with { transverseStiffenerSpacing = value }; }
		}

		public class flexure_limits(DesignViewModel m)
		{
			public value_with_units? safety_factor { get => factor(m.limits.flexureSafetyFactor); set => m.limits = m.limits with { flexureSafetyFactor = factor(value) }; }
			public value_with_units? resistance_factor { get => factor(m.limits.flexureResistanceFactor); set => m.limits = m.limits with { flexureResistanceFactor = factor(value) }; }
		}

		/// <summary>Tension's two checks, yielding and rupture, each as the card's limit.</summary>
		public class tension_limits_model(DesignViewModel m)
		{
			/// <summary>
			/// Each read wraps a new tension_yielding in a new StrongBox; because both reach the
			/// limits through the view model, a kept box still sees later edits.
			/// </summary>
			public StrongBox<tension_yielding> tension_yielding_limit => new StrongBox<tension_yielding>(new tension_yielding(m));
			public StrongBox<tension_rupture> tension_rupture_limit => new StrongBox<tension_rupture>(new tension_rupture(m));
		}

		public class tension_yielding(DesignViewModel m)
		{
			public value_with_units? safety_factor { get => factor(m.limits.tensionYieldingSafetyFactor); set => m.limits = m.limits with { tensionYieldingSafetyFactor = factor(value) }; }
			public value_with_units? resistance_factor { get => factor(m.limits.tensionYieldingResistanceFactor); set => m.limits = m.limits with { tensionYieldingResistanceFactor = factor(value) }; }
		}

		public class tension_rupture(DesignViewModel m)
		{
			public value_with_units? safety_factor { get => factor(m.limits.tensionRuptureSafetyFactor); set => m.limits = m.limits with { tensionRuptureSafetyFactor = factor(value) }; }
			public value_with_units? resistance_factor { get => factor(m.limits.tensionRuptureResistanceFactor); set => m.limits = m.limits with { tensionRuptureResistanceFactor = factor(value) }; }
			/// <summary>
			/// Stored through factor like the safety and resistance factors, so its units are
			/// dropped.
			/// </summary>
			public value_with_units? effective_net_area_factor { get => factor(m.limits.effectiveNetAreaFactor); set => m.limits = m.limits with { effectiveNetAreaFactor = factor(value) }; }
		}

		public class compression_limits_model(DesignViewModel m)
		{
			public value_with_units? safety_factor { get => factor(m.limits.compressionSafetyFactor); set => m.limits = m.limits with { compressionSafetyFactor = factor(value) }; }
			public value_with_units? resistance_factor { get => factor(m.limits.compressionResistanceFactor); set => m.limits = m.limits with { compressionResistanceFactor = factor(value) }; }
			/// <summary>
			/// The unbraced length keeps its units, while the k factors below go through factor.
			/// </summary>
			public value_with_units? unbraced_length { get => m.limits.unbracedLength; set => m.limits = m.limits with { unbracedLength = value }; }
			public value_with_units? kx { get => factor(m.limits.kx); set => m.limits = m.limits with { kx = factor(value) }; }
			public value_with_units? ky { get => factor(m.limits.ky); set => m.limits = m.limits with { ky = factor(value) }; }
			public value_with_units? kz { get => factor(m.limits.kz); set => m.limits = m.limits with { kz = factor(value) }; }
		}

		public class deflection_limits(DesignViewModel m)
		{
			/// <summary>
			/// Converted between double and decimal on every access; a double beyond decimal's
			/// range makes the set throw an OverflowException.
			/// </summary>
			public double? deflection_limit_denominator { get => (double?)m.limits.deflectionLimitDenominator; set => m.limits = m.limits with { deflectionLimitDenominator = (decimal?)value }; }
		}
	}
}
