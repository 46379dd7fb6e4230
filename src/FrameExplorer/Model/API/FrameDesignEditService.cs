/*
 * Applies edits to one beam of an already-open frame through its sprite. Each public method looks
 * up or creates the beam sprite by owner frame, part and beam id, returns without effect when none
 * comes back, changes the beam model held by that sprite, and then rebuilds the sprite's render
 * and glow children. The two cross-section setters share one flow: they build a Section and
 * compare it with the beam's current design. Only when it differs do they store the design, queue
 * a PUT to the design library, register the new section and request matching files before
 * assigning it.
 */
using jalrofen.app;
using jalrofen.draw.vectors;
using beamer.model.material;
using beamer.model.shape;
using beamer.db;

namespace frame.service.api
{
    /// <summary>
    /// Editing-side counterpart to FrameDesignLoadService: apply modifications to an already-open
    /// frame. Methods are split per the EditService rule — one public method for each editing
    /// operation, helpers/data shared between them go in a dedicated component behind a clean
    /// API. Callers (FrameDesignViewController, FrameDesignViewController.FrameSharedInLibraryUtils)
    /// always route through here rather than touching the SpriteTree directly.
    /// </summary>
    static partial class FrameDesignEditService
    {
        #region Modification applyers

        /// <summary>
        /// Replaces a beam's path and, optionally, its section. A null transform resets the path,
        /// while a null design keeps the beam's existing design.
        /// </summary>
        public static void applyUpdatedBeam(
            jalrofen.app.user_context userContext,
            (string beamId, string partId, string ownerFrameId) frameId,
            (string transform, string design) newBeam)
        {
            var beamSprite = FrameDesignLoadService.GetOrCreateBeamSprite(
                userContext, frameId.ownerFrameId, frameId.partId, frameId.beamId);
            if (beamSprite == null) { return; }

            // Apply changes to the game logic, which is found and dependent in the children of the beam sprite
            var beam 	 = beamSprite.BeamInfo;
            // The whole newBeam tuple goes to the cross-section builder along with its design
            // string, and the resulting Section gets a rotation of 0.
            var design   = newBeam.design == null ? beam.Design : new Section(FrameDesignLoadService.createCrossSectionForBeamTest(userContext, newBeam, newBeam.design), 0, userContext.Ambient.currentModels.GetModels());

            // A null transform gives a straight path from the origin to (0,0,-1), one unit along
            // negative Z; any other string is parsed by create_path.
            beam.Transform 	 = newBeam.transform == null ? QuarticBezier.straight_path(jalrofen.vectors.Vector.zero, new jalrofen.vectors.Vector( 0,0,-1 )) : QuarticBezier.create_path(newBeam.transform);
            beam.Design 	 = design;			// Add a design, in case this was previously null and it wasn't loaded in

            // Each method here rebuilds in the same order: clear the children, load the render
            // children, then load the glow child, all keyed on beam.isFront.
            beamSprite.clearAllRenderChildren();
            beamSprite.loadRenderChildrenForFrame(beam, beam.isFront);
            beamSprite.loadGlowChildFromFrame(beam, beam.isFront);
            
            // Front-facing beams get wireframe rendering and the transform enabled; back-facing
            // beams get both disabled.
            if(beam.isFront)
            {
                beamSprite.enableWireframeRenderMode(true);
                beamSprite.enableTransform(true);
            }
            else
            {
                beamSprite.enableWireframeRenderMode(false);
                beamSprite.enableTransform(false);
            }

            // The arc length at parameter 1.0 is printed in metres to three decimals, so 2.5 shows
            // as "2.500m".
            beamSprite.setMetaText($"Deflection along beam between supports: {beam.Distance.arcLength(1.0).metres:f3}m");
        }

        /// <summary>
        /// Only the material and the label change here; the geometry is not rebuilt.
        /// </summary>
        static public void setMaterial(user_context user,
            (string beamId, string partId, string ownerFrameId) frameId,
            (string transform, string design) designId,
            material_db_record material )
        {
            var beamSprite = FrameDesignLoadService.GetOrCreateBeamSprite(user, frameId.ownerFrameId, frameId.partId, frameId.beamId);
            if (beamSprite == null) { return; }
            var beam = beamSprite.BeamInfo;
            beam.Material = material;
            // The settings are read into a local, edited and assigned back, so the change reaches
            // the sprite even if the property returns a copy.
            var labelSettings = beamSprite.labelSettings;
            labelSettings.PaddingY = 2;
            labelSettings.PaddingX = 15;
            beamSprite.labelSettings = labelSettings;

            // A section named IPE200 gives the title "Section : IPE200", and a missing name gives
            // "No section".
            if(beam.Design?.Name == null)
                beamSprite.setTitle("No section");
            else
                beamSprite.setTitle($"Section : {beam.Design?.Name ?? "?"}");
        }

        /// <summary>
        /// A null shape yields a null design, which takes the else branch and clears the beam's
        /// section. The degreesClockwise value is passed on as the Section's rotation.
        /// </summary>
        static public void setCrossSection(user_context user,
            (string beamId, string partId, string ownerFrameId) frameId,
            (string transform, string design) designId,
            ShapeInfo shape, int degreesClockwise )
        {
            var beamSprite 	= FrameDesignLoadService.GetOrCreateBeamSprite(user, frameId.ownerFrameId, frameId.partId, frameId.beamId);
            if (beamSprite == null) { return; }

            var beam 		= beamSprite.BeamInfo;
            var designIn	= shape == null ? null : FrameDesignLoadService.createDesign(user, designId, shape);
            var design 		= designIn == null ? null : new Section(designIn, degreesClockwise, user.Ambient.currentModels.GetModels());

            // Equality by id ties content-equal designs back to the same record even if one copy
            // was constructed fresh (e.g. from shape.toSectionDesign()) and the other was loaded
            // from the beamer session — otherwise the dirty flush would issue a phantom put
            // because the records are NSSet wrappers (reference-equal), not by-value equal.
            if(design != null && design.isSameAs(beam.Design) == false)
            {
                // The design is put into the beamer session, its chunk is fetched from the user's
                // repo, and the record id forms the path; an id of d42 gives /library/designs/d42.
                var path = $"/library/designs/{DB.Chunk.get(user.bag.repo, user.Ambient.beamerSession.put(designIn)).record.id}";
                var makeDesignRequest = Api.put(path, _make(user.bag.repo, designIn), null);
                // The PUT is queued as a task under user.family, and this method does not wait for
                // it.
                APIService.createRequestTask(user.family, makeDesignRequest);

                // A second Section is built from the same design and rotation. This instance, not
                // the comparison copy, is the one registered, set on the user and assigned to the
                // beam.
                var newSection = new Section(designIn, degreesClockwise, user.Ambient.currentModels.GetModels());
                user.Ambient.beamerSession.addComponentInformation(newSection, "designDefault");

                user.set(newSection);

                var labelSettings = beamSprite.labelSettings;
                labelSettings.centeredY = false;
                beamSprite.labelSettings = labelSettings;

                if(newSection.Name == null)
                    beamSprite.setTitle("No section");
                else
                    beamSprite.setTitle($"Section : {newSection.Name ?? "?"}");

				// The beam's design is replaced only when a file target comes back. Otherwise an
				// error is raised, and the beam keeps its old design even though the PUT and the
				// user.set above have already run.
				var target = user.Ambient.forceRequest_for_filesWith("/design", matchingComponent: newSection);	
				if(target == null)
				{
					segue.error(target, $"setting cross section as new design (grouped into a front/back facing beam session)");
				}
				else
				{
					beam.Design = newSection;
					beamSprite.clearAllRenderChildren();
					beamSprite.loadRenderChildrenForFrame(beam, beam.isFront);
					beamSprite.loadGlowChildFromFrame(beam, beam.isFront);
					// Layout is invalidated only on this path, where a new section was accepted.
					beamSprite.invalidateLayout();
				}

			}
            else
            {
                // This branch runs when the design is null or matches the current one; it assigns
                // the design without any session or network work.
                beam.Design = design;
                beamSprite.clearAllRenderChildren();
                beamSprite.loadRenderChildrenForFrame(beam, beam.isFront);
                beamSprite.loadGlowChildFromFrame(beam, beam.isFront);
            }
        }

        /// <summary>
        /// Follows the same flow as setCrossSection, but builds the design from renderHint through
        /// the cross-section builder and always uses a rotation of 0.
        /// </summary>
        static public void setCrossSectionFromTemplate(jalrofen.app.user_context user,
            (string beamId, string partId, string ownerFrameId) frameId,
            (string transform, string design) designId,
            string renderHint )
        {
            var beamSprite 	= FrameDesignLoadService.GetOrCreateBeamSprite(user, frameId.ownerFrameId, frameId.partId, frameId.beamId);
            if (beamSprite == null) { return; }
            var beam 		= beamSprite.BeamInfo;
            var shapeDesign	= FrameDesignLoadService.createCrossSectionForBeamTest(user, designId, renderHint );
            var design		= shapeDesign == null ? null : new Section(shapeDesign, 0, user.Ambient.currentModels.GetModels());

            if(design != null && design.isSameAs(beam.Design) == false)
            {
                // The path is formed the same way as in setCrossSection, from the id of the record
                // stored for shapeDesign.
                var path = $"/library/designs/{DB.Chunk.get(user.bag.repo, user.Ambient.beamerSession.put(shapeDesign)).record.id}";
                var makeDesignRequest = Api.put(path, _make(user.bag.repo, shapeDesign), null);
                APIService.createRequestTask(user.family, makeDesignRequest);

                var newSection = new Section(shapeDesign, 0, user.Ambient.currentModels.GetModels());
                user.Ambient.beamerSession.addComponentInformation(newSection, "designDefault");

                user.set(newSection);

                var labelSettings = beamSprite.labelSettings;
                labelSettings.centeredY = false;
                beamSprite.labelSettings = labelSettings;

                if(newSection.Name == null)
                    beamSprite.setTitle("No section");
                else
                    beamSprite.setTitle($"Section : {newSection.Name ?? "?"}");

				// As in setCrossSection, a null target leaves beam.Design unchanged after the PUT
				// has been queued.
				var target = user.Ambient.forceRequest_for_filesWith("/design", matchingComponent: newSection);	
				if(target == null)
				{
					segue.error(target, $"setting cross section as new design (grouped into a front/back facing beam session)");
				}
				else
				{
					beam.Design = newSection;
					beamSprite.clearAllRenderChildren();
					beamSprite.loadRenderChildrenForFrame(beam, beam.isFront);
					beamSprite.loadGlowChildFromFrame(beam, beam.isFront);
					beamSprite.invalidateLayout();
				}
			}
            else
            {
                // A null shapeDesign reaches here too, which clears the beam's section before the
                // rebuild.
                beam.Design = design;

                beamSprite.clearAllRenderChildren();
                beamSprite.loadRenderChildrenForFrame(beam, beam.isFront);
                beamSprite.loadGlowChildFromFrame(beam, beam.isFront);
            }
        }

        #endregion
    }
}
