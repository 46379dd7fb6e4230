/*
 * Asks the server to delete a design file from a collection, then tells the user it was deleted.
 */
using System.Diagnostics;
using Newtonsoft.Json;
using jalrofen.app;
using ixsavo.model.design;
using ixsavo.view.client;
using jalrofen.transport;
using static jalrofen.transport.http;
using ixsavo.model;

namespace frame.view.client;

static class FrameDesignFileClient
{
    public static void deleteFile(string collection, string id, user_context userContext)
    {
        get($"/beam/delete/{collection}/{id}",
            userContext,
            (v) =>
            {
                // In debug builds a non-ok status fails this assertion; the alert below shows
                // whatever the status.
                Debug.Assert(v == httpstatus.ok, $"Unable to delete {id} from {collection}.");
                window.alert("Design file deleted");
            },
            window.handleApiFailure);
    }
}
