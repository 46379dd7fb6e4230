/*
 * Handles edits to the beam's shape, section properties, material, text fields and display
 * settings. Most public handlers wrap their work in controller.confirmCommitEditCommands under a
 * label and write into controller.parameters, and many then call commit_undoable_change and
 * propgagateParametersChanged. Library shapes and rotations go through ApplyCrossSectionService.
 * Custom shapes go through setCustomShape, which builds the section, computes its inertia and
 * weight, and applies everything inside one manipulateModel block. Unit, notation and
 * moment-direction changes share _copySettingsToModelAndView.
 */
using beamer.model.crosssection;
using beamer.model.material;
using beamer.model.shape;
using ixtaro.numerics;
using aldador;
using ixsavo.library.beams.model;
using ixsavo.model.design;
using ixsavo.stringers;
using ixsavo.view.design.cards;
using ixsavo.view.design.geometrycard;
using ixsavo.view.dialogs;
using ixsavo.view.models;
using ixsavo_curves_shared.model.grid;
using System;
using _ = jalrofen.util.StringUtilities;
using F = jalrofen.view;


namespace ixsavo.view.design.controller.edit
{
	partial class DesignEditController
	{
		const int MINIMUM_BEAM_LENGTH_RATIO = 2; // length / height


		public BeamDesignViewController controller;
		/// <summary>
		/// Assigns the controller that every handler below reads.
		/// </summary>
		partial void setController( BeamDesignViewController controller ) => this.controller = controller;

		public void editClearLoads()
		{
			this.controller.confirmCommitEditCommands( "Edit Clear Loads", () => {
				// Add empty load on whole length of the beam.
				var len_m = this.controller.parameters.length_m;
				// A zero-magnitude distributed load in N/m with id clr. Both positions take the
				// beam length, or the default value when length_m is null. Existing loads stay in
				// the list.
				this.controller.parameters.distributed_loads.Add(
					new ixsavo.model.design.loads.LoadModelEx { id = "clr", type = ixsavo.model.design.loads.LoadType.Distributed, magnitude1 = value_with_units.fromDouble( 0, ForceDensityUnits.NewtonPerMeter.key ), magnitude2 = value_with_units.fromDouble( 0, ForceDensityUnits.NewtonPerMeter.key ), position1 = len_m ?? default, position2 = len_m ?? default } );
				this.controller.parameters.commit_undoable_change();
				this.controller.propgagateParametersChanged();
			} );
		}

		public void handleShapeSelectedFromLibrary( ShapeInfo shapeInfo, int rotation ){
			this.controller.confirmCommitEditCommands( "Edit Shape", () => {
				// The service writes the shape into the design; this handler itself neither
				// commits an undo step nor propagates.
				ixsavo.calculation.ApplyCrossSectionService.applyShapeInfo( (IBeamSetupModel)this.controller.parameters.design, shapeInfo, rotation, this.controller.userUnits, this.controller.parameters.length_m );
			} );
		}

		public void handleCreateCustomShape( String renderHint )
		{
			this.controller.confirmCommitEditCommands( "Create Custom Shape", () => {
				// The with-expression copies the section record with the new render hint and no
				// reference, and the copy replaces the current section.
				var highLevelModel = this.controller.parameters.cross_section with { renderHint = renderHint, reference = null };
				this.controller.parameters.cross_section = highLevelModel;
			} );
		}

		public void handleCustomCrossSectionDimensions( F.IPortableView sender, beamer.model.crosssection.CrossSectionModel highLevelModel, int rotation, bool persist )
		{
			this.controller.confirmCommitEditCommands( "Edit Custom Dimensions", () => {
				// Custom dimensions always reuse the file.
				setCustomShape( this.controller.parameters, highLevelModel, rotation, this.controller.userUnits, reuseFile: true );
			} );
		}

        /// <summary>
        /// Order: a filename, a beamer design from the section model and rotation, the section
        /// calculations, then one manipulateModel block. That block writes the section, custom
        /// measures, elastic modulus, shape, file flag and rotation.
        /// </summary>
        static void setCustomShape( DesignViewModel model, CrossSectionModel highLevelModel, int rotation, jalrofen.config.LightweightUserUnitsFacade userUnits, bool reuseFile)
		{
			var filename = FilenameFactory.CreateFilename(ixsavoFormat);
			var beamer_design = beamer_design_from_crosssection( highLevelModel, rotation, filename, ixsavoIO);
            var calculations = ixsavo.model.CcmCalculations.crosssection_calculations( beamer_design.cross_section, userUnits, filename, reuseFile);
			var cs_inertia = calculations.moment_of_inertia;
			var cs_weight = calculations.weight_per_unit_length;

			var restoring = false;

			model.manipulateModel(() => {
				model.design.cross_section_code_defined = highLevelModel;
				model.design.cross_section_uploaded = null;
                model.cross_section = beamer_design.cross_section;
				// Height is the cube root of the inertia value, so an inertia of 8 gives 2, in
				// units built from the inertia's; with no inertia the height is empty.
				model.custom_measures = new beam_custom_measures(
					cs_inertia: cs_inertia,
					cs_weight: cs_weight,
					cs_height: cs_inertia.HasValue ? cs_inertia.Units.ToCubed().Reciprocal().Create(System.Math.Pow(cs_inertia.Value,1/3.0)) : new measure?()
				);

				model.design.material.elastic_modulus = beamer_design.elastic_modulus;
				model.design.cross_section_shape = highLevelModel.shape;

				model.load_cross_section_from_file = reuseFile;

				if ( !restoring )
				{
					// When restoring from the undo history, we can't push another undo step here.
					model.design.cs_version++;
					// cs_version is raised before the undo step is committed, so the committed
					// step holds the new version.
					model.commit_undoable_change();
				}

				// The rotation is written last and any exception from it is dropped, so the writes
				// above stay in place.
				try {
					model.design.beam.crosssection_rotation = rotation;
				} catch( Exception ){}
			} );
		}

		//--
		/// <summary>
		/// Cross Section model rotated
		/// </summary>
		public void handleCrossSectionModelRotated( int rotation )
		{
			this.controller.confirmCommitEditCommands( "Rotate Shape", () => {
				var cs_model = this.controller.parameters.cross_section_model;
				// A library section is found again by designation and reapplied with the new
				// rotation. If the search returns no exact match, Array.Find yields the default
				// ShapeInfo.
				if ( cs_model.designationId != null )
				{
					var info = System.Array.Find( beamer.db.SectionSearchService.instance.search( cs_model.designationId ), shape => shape.designationId == cs_model.designationId );
					this.handleCrossSectionModelRotated( info, rotation );		
				} else {
					// Custom library item ..
					var r = rotation;
					// Brings any angle into 0 to 359: -90 becomes 270, and 450 becomes 90.
					r = ( r % 360 + 360 ) % 360;

					this.controller.parameters.cross_section_rotation = r;
				}
				// Propagation runs for both kinds of section.
				this.controller.propgagateParametersChanged();
			} );
		}

		void handleCrossSectionModelRotated( ShapeInfo info, int rotation )
		{
			ixsavo.calculation.ApplyCrossSectionService.applyShapeInfo( (IBeamSetupModel)this.controller.parameters.design, info, rotation, this.controller.userUnits, this.controller.parameters.length_m );
		}

		//--
		public void handleInertiaValueWrite( GeometryCardView sender, ixtaro.numerics.value_with_units value )
		{
			// Typing an inertia clears the section's reference before storing the new value; the
			// area handler below does the same in the other order.
			this.controller.confirmCommitEditCommands( "Edit Inertia", () => {
				Units.write(
					this.controller,
					this.controller.parameters.cs_I,
					value,
					quantity.area_moment,
					v => {
						this.controller.parameters.cross_section = this.controller.parameters.cross_section with { reference = null };
						this.controller.parameters.cs_I = v;
					},
					DesignElementIds.geometry_card,
					DesignBeamAttributesIds.weight
				);
			} );
		}

		public void handleAreaValueWrite( GeometryCardView sender, ixtaro.numerics.value_with_units value )
		{
			this.controller.confirmCommitEditCommands( "Edit Area", () => {
				Units.write(
					this.controller,
					this.controller.parameters.cs_A,
					value,
					quantity.area,
					v => {
						this.controller.parameters.cs_A = v;
						this.controller.parameters.cross_section = this.controller.parameters.cross_section with { reference = null };
					},
					DesignElementIds.geometry_card,
					DesignBeamAttributesIds.area_ratio
				);
			} );
		}

		//--

		public void onUnitSettingsChanged( jalrofen.config.LightweightUserUnitsFacade units )
		{
			// Each settings handler passes only its own setting, with null for the other two.
			this.controller.confirmCommitEditCommands( "Unit Change", () => {
				this._copySettingsToModelAndView( units, null, null );
			} );
		}

		public void onNotationSettingsChanged( jalrofen.app.number_display_formatting notation )
		{
			this.controller.confirmCommitEditCommands( "Notation Change", () => {
				this._copySettingsToModelAndView( null, notation, null );
			} );
		}

		public void onMomentSettingsChanged( bool flipMoment )
		{
			this.controller.confirmCommitEditCommands( "Moment Direction Change", () => {
				this._copySettingsToModelAndView( null, null, flipMoment );
			} );
		}

		/// <summary>
		/// A null argument leaves that setting alone. The writes and propagation run inside
		/// manipulateModel, and no undo step is committed here.
		/// </summary>
		void _copySettingsToModelAndView( jalrofen.config.LightweightUserUnitsFacade units, jalrofen.app.number_display_formatting? notation, bool? flipMoment )
		{
			this.controller.manipulateModel(() => {

				if( units != null ) this.controller.userUnits = units;

				if( notation.HasValue )
					this.controller.notation = notation.Value;

				if( flipMoment != null )
					this.controller.flipMoment = flipMoment.Value;

				controller.propgagateParametersChanged();
			} );
		}

		public void editSetMaterial( material_db_record material ){
			this.controller.confirmCommitEditCommands( "Edit Material", () => {
				// The design is cast to BeamAnalysisFile, so another design type throws here.
				// Afterwards the material's reference is set to the record's designation.
				ixsavo.calculation.ApplyMaterialService.applyMaterial( material, this.controller.model.maybeCrossSectionModel, (BeamAnalysisFile)this.controller.parameters.design, this.controller.parameters.length_m, this.controller.userUnits );
				this.controller.parameters.material = this.controller.parameters.material with { reference = new material_reference { id = material.designation } };
				this.controller.parameters.commit_undoable_change();
				this.controller.propgagateParametersChanged();
			} );
		}

		/// <summary>A card's value written into the design's material, or into its section's properties: the file keeps the section's
		/// area and moment of inertia, and with either typed the section is the designer's own.</summary>
		public void editDesignPart<T>( Func<T, value_with_units?, T> with, value_with_units? value )
		{
			// The label uses the type name, so T = material_model gives "Edit material_model". The
			// delegate's type picks the branch: a material function replaces the material. A
			// section function gets the current section properties, and its result's area and
			// moment of inertia go back into the section with the reference cleared, missing
			// values becoming defaults. Any other T changes nothing but still commits and
			// propagates.
			this.controller.confirmCommitEditCommands( "Edit " + typeof(T).Name, () => {
				var parameters = this.controller.parameters;
				if ( with is Func<material_model, value_with_units?, material_model> material )
					parameters.material = material( parameters.material, value );
				else if ( with is Func<ixsavo.model.calculation.section_properties, value_with_units?, ixsavo.model.calculation.section_properties> section ) {
					var properties = section( ixsavo.analysis.GeometryAnalysis.sectionProperties( new ixsavo.model.calculation.minimal_beam_setup_model { crossSection = parameters.cross_section } ), value ).issue;
					parameters.cross_section = parameters.cross_section with { reference = null, area = properties.area ?? default, momentOfInertia = properties.moment_of_inertia ?? default };
				}
				parameters.commit_undoable_change();
				this.controller.propgagateParametersChanged();
			} );
		}

		public static void reevaluateMaterialProps ( BeamDesignViewController controller )
		{
			// Rebuilds the material from its reference, render hint, E and weight density only. It
			// runs outside confirmCommitEditCommands and commits no undo step.
			controller.parameters.material = new material_model { reference = controller.parameters.material.reference, renderHint = controller.parameters.material.renderHint, elasticModulus = controller.parameters.E, weightDensity = controller.parameters.materialWeightDensity };
			controller.propgagateParametersChanged();
		}

		public void setCrossSectionState(){
			// Sets the state directly, with no propagation or undo step.
			var state = ixsavo.model.safety.level_of_documentation_for_design.check_ixsavo_report;
			controller.parameters.level_of_documentation_for_design_state = state;
		}

		//==

		//--
		public void handleTitleChanged( string value )
		{
			// The three text handlers pass commitImmediately: true, which no other handler here
			// does.
			this.controller.confirmCommitEditCommands( "Edit Title", () => {
				this.controller.parameters.beam.title = value;
				this.controller.parameters.commit_undoable_change();
				this.controller.propgagateParametersChanged();
			}, commitImmediately:true );
		}

		public void handleDescriptionChanged( string value )
		{
			this.controller.confirmCommitEditCommands( "Edit Description", () => {
				this.controller.parameters.beam.description = value;
				this.controller.parameters.commit_undoable_change();
				this.controller.propgagateParametersChanged();
			}, commitImmediately:true );
		}

		public void handleNotesChanged( string value )
		{
			this.controller.confirmCommitEditCommands( "Edit Notes", () => {
				this.controller.parameters.beam.notes = value;
				this.controller.parameters.commit_undoable_change();
				this.controller.propgagateParametersChanged();
			}, commitImmediately:true );
		}

		// ..
		public void handleDeflectionLimitDenominatorWrite( double? value, DeflectionCard sender )
		{
			// A plain number with no units, so it goes through writeRaw.
			this.controller.confirmCommitEditCommands( "Edit Deflection Limit", () => {
				Units.writeRaw(
					this.controller,
					this.controller.parameters.deflection.deflection_limit_denominator,
					value,
					v => { this.controller.parameters.deflection.deflection_limit_denominator = v; }
				);
			} );
		}
	}
}
