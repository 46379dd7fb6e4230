using System;
using System.Linq;
using System.Threading.Tasks;
using Foundation;
using jalrofen.app;
using beamer.session;
using frame.model;

using frame.model.@file;
using ixtaro.io;
using frame.app;
using beamer.db;
using beamer.model.renderplugin.interfaces;

namespace frame.service.api
{
    /// <summary>
    /// Handles the logic / workload of uploading a frame revision to the cloud through API calls.
    /// 
    /// Find which files have not been uploaded, which will include anything new/modified to this frame revision/file.
    /// >> frame/identity
    /// >> frame/identity/design
    /// >> frame/design
    /// >> frame/design/component
    /// >> frame/revision (uploaded after the revision is constructed)
    /// 
    /// For efficiency, multiple web requests can be batch / sent in parallel. Web API also allows
    /// for sending up to 100 entries in a list if send as one HTTP request, with each collection split into a different HTTP request.
    /// </summary>
    static partial class FrameRevisionUpload
    {
        /// <summary>
        /// Uploads necessary resources, messages the caller that the revision is complete and is ready to build the frame package.
        /// </summary>
        /// <param name="revision">The revision identifier string, for client revision ids.</param>
        /// <param name="user">The user context</param>
        /// <returns>The task result is a unique client id string for the revision file.</returns>
        static public async Task<string> upload(string revision, jalrofen.app.user_context user)
        {
            // This cap matches the 100 entries the Web API takes in one list. With more files than
            // that, nothing is sent and null is returned.
            UInt32 defaultRevisionFileLimit = 100;
            // No ticket is passed at this point.
            var files = await prepare(revision, user, ticket: null);
            if (files.Count() > defaultRevisionFileLimit)
            {
                return null as string;
            }
            // Three outcomes: 0 files gives "", 101 or more gives null, and 1 to 100 gives the
            // result of send. Callers must tell "" and null apart.
            if (files.Count() > 0 )
            {
                return await send(revision, user, files);
            }
            else
            {
                return "";
            }
        }
    }
}
