/*
 * Sends edits to one connection of a frame to the server as HTTP GET requests: a new beam
 * revision, a material or a cross-section. Each call puts the account, project and frame into the
 * path, each encoded with jalrofen_coder, and passes a callback that ignores the reply, so the
 * caller gets no result back.
 */
using beamer.model.shape;
using jalrofen.app;
using jalrofen.transport;
using static jalrofen.transport.http;
using ixsavo.model.design;
using frame.model.file;
using beamer.model.material;

namespace frame.view.client;

static class FrameDesignEditClient
{
    /// <summary>
    /// The connection and revision go as query parameters rather than path segments, and are not
    /// run through the encoder.
    /// </summary>
    public static void applyUpdatedBeam(user_context userContext,
        (string account, string project, string frame) frameId,
        (string connection, string revision) newBeam)
    {
        get($"/beam/update/{jalrofen_coder.encode(frameId.account)}/{jalrofen_coder.encode(frameId.project)}/{jalrofen_coder.encode(frameId.frame)}?connection={newBeam.connection}&revision={newBeam.revision}",
            userContext, v => { });
    }
    /// <summary>
    /// The connection is an encoded path segment followed by the revision as given; the material is
    /// sent by its id.
    /// </summary>
    public static void setMaterial(user_context userContext,
        (string account, string project, string frame) frameId,
        (string connection, string revision) designId,
        beamer.model.material.material_db_record material)
    {
        get($"/material/update/{jalrofen_coder.encode(frameId.account)}/{jalrofen_coder.encode(frameId.project)}/{jalrofen_coder.encode(frameId.frame)}/{jalrofen_coder.encode(designId.connection)}/{designId.revision}?material_key={jalrofen_coder.encode(material.id)}",
            userContext, v => { });
    }
    public static void setCrossSection(user_context userContext,
    (string account, string project, string frame) frameId,
    (string connection, string revision) designId,
    ShapeInfo shape,
    int degreesClockwise)
    {
        // The shape's encoding opens the query, and the clockwise rotation, converted by
        // rotationHundreths, is appended after it with an ampersand.
        var query = ShapeHelper.encode(shape) +
            $"&rotation={ShapeHelper.rotationHundreths(degreesClockwise)}";
        get($"/cs/update/{jalrofen_coder.encode(frameId.account)}/{jalrofen_coder.encode(frameId.project)}/{jalrofen_coder.encode(frameId.frame)}/{jalrofen_coder.encode(designId.connection)}/{designId.revision}?{query}",
            userContext, v => { });
    }
    /// <summary>
    /// Uses the same path as setCrossSection, but the query holds only the rendering hint in place
    /// of a shape and rotation.
    /// </summary>
    public static void setCrossSectionFromTemplate(user_context user,
    (string account, string project, string frame) frameId,
    (string connection, string revision) designId,
    string renderHint)
    {
        get($"/cs/update/{jalrofen_coder.encode(frameId.account)}/{jalrofen_coder.encode(frameId.project)}/{jalrofen_coder.encode(frameId.frame)}/{jalrofen_coder.encode(designId.connection)}/{designId.revision}?rendering={renderHint}",
            user, v => { });
    }
}
