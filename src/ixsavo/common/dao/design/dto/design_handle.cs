using System;
using Newtonsoft.Json;
using ixsavo.model;

namespace ixsavo.common.dao.design.dto
{
    /// <summary>A stored design of a type: its info, and its model read from the store when first loaded.</summary>
    class design_handle
    {
        public readonly string type;
        public readonly design_info info;
        public readonly loadable_model analysisModel;

        public design_handle(string type, PersistedModel model)
        {
            this.type = type;
            // Parses the model's whole file when the handle is made; the file must deserialize as
            // design_info.
            info = JsonConvert.DeserializeObject<design_info>(model.asFile());
            // Wraps a model that is already loaded, so load() hands back that same object.
            analysisModel = new loadable_model(() => model);
        }
    }

    /// <summary>A model that is read when it is first asked for.</summary>
    class loadable_model
    {
        readonly Func<PersistedModel> read;
        PersistedModel model;

        public loadable_model(Func<PersistedModel> read) => this.read = read;
        /// <summary>
        /// Reads at most once while the result is not null; a null result is read again on the next
        /// call.
        /// </summary>
        public PersistedModel load() => model ??= read();
    }
}
