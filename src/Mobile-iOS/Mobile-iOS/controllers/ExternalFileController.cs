/*
 * Base class for a design that is backed by an external file. Subclasses supply the current
 * revision, an optional title, the package to save and the save action for an opened file. export
 * builds the package, embeds its own JSON as a single .ixsavo file, and hands it to
 * PackageSaveFlow with the title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using frame.model.file;
using jalrofen;
using jalrofen.model.app;
using jalrofen.system;
using jalrofen.view;
using jalrofen.view.dialog;
using Newtonsoft.Json;

namespace ixsavo.view.controllers
{
    abstract class ExternalFileController
    {
        private string _fileUri;

        private string _fileName = "";

        /// <summary>
        /// Static, so every controller instance shares this one map.
        /// </summary>
        public static Dictionary<string, string> revisionOnDisk = new Dictionary<string, string>();

        protected abstract string currentRevision
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        protected abstract string maybeTitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected abstract DesignFilesPackage createPackage();

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected abstract Task onSaveOpenFile();

        /// <summary>
        /// Populates the file info from a received (presumedly read-only) info.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void init((string fileUri, string fileName, string revision)? externalFile)
        {
        }

        /// <summary>Saves the design's package where the user picks, as one .ixsavo file named for the design.</summary>
        public Task export(INativeView view)
        {
            // The file data is the JSON of the package. The right-hand side is evaluated before
            // the assignment, so the JSON holds the files createPackage set, not this new entry.
            var package = createPackage();
            package.files = new[] { new DesignFilesPackage.design_file {
                // A null title gives "Untitled.ixsavo"; a title of "Deck" gives "Deck.ixsavo".
                filepath = (maybeTitle ?? "Untitled") + ".ixsavo",
                data = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(package)),
                modifiedDate = DateTime.Now,
            } };
            // The title is passed as it is, so it may be null.
            return PackageSaveFlow.save(package, maybeTitle, view);
        }

        private string fileUri
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._fileUri = value;
            }
        }

        private string fileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._fileName = value;
            }
        }
    }
}
