/*
 * Declares RepoUpload, a class with only an empty public constructor.
 */
using jalrofen.app;
using ixsavo.model;
using ixsavo.model.analysis;
using ixsavo.model.design;

namespace ixsavo.api
{
    internal class RepoUpload
    {
        public RepoUpload() { }
    }
}
