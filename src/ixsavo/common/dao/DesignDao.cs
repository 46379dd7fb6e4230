using System;
using System.Linq;
using System.Reactive.Linq;
using jalrofen.app;
using jalrofen.apps.persistence;
using ixsavo.model;
using ixsavo.common.dao.design.dto;

namespace ixsavo.common.dao
{
    /// <summary>
    /// The stored designs of one type ("beam-analysis", "frame-design"), kept by the persistence service in the
    /// collection named by the type. As its type_iterator it lists them and opens one by its handle.
    /// </summary>
    class design_dao
    {
        /// <summary>
        /// The type also names the persistence collection the designs are kept in.
        /// </summary>
        readonly string type;
        readonly Func<user_context, string, PersistedModel> load;
        readonly Func<user_context, PersistedModel[]> loadAll;

        /// <summary>
        /// Built only through of&lt;T&gt;, which fixes the model type the loaders read.
        /// </summary>
        design_dao(string type, Func<user_context, string, PersistedModel> load, Func<user_context, PersistedModel[]> loadAll)
        {
            this.type = type;
            this.load = load;
            this.loadAll = loadAll;
        }

        /// <summary>The designs of the type, kept as files of model T.</summary>
        public static design_dao of<T>(string type) where T : class, PersistedModel => new design_dao(type,
            (context, id) => PersistenceService.Current().loadObject<T>(context, type, id, null),
            context => PersistenceService.Current().loadAllObjects<T>(context, type));

        /// <summary>
        /// The object itself, for callers that ask for its iterator.
        /// </summary>
        public design_dao type_iterator => this;

        /// <summary>The stored designs of the type, the latest updated first.</summary>
        public design_handle[] all(user_context context) =>
            loadAll(context).Select(model => new design_handle(type, model)).OrderByDescending(h => h.info.updatedOn).ToArray();

        /// <summary>The stored design with the id, or the error that it is not there.</summary>
        public IObservable<design_handle> beam_from_handle(user_context context, string type, string id) =>
            Observable.Defer(() => Observable.Return(new design_handle(type,
                load(context, id) ?? throw new InvalidOperationException($"No {type} design {id} is stored."))));

        /// <summary>
        /// Stores into the collection named by this object's type.
        /// </summary>
        public void store(user_context context, PersistedModel model) =>
            PersistenceService.Current().storeObject(context, type, model, false, true);

        /// <summary>
        /// Unlike the other members, this takes no user context and passes the default one.
        /// </summary>
        public void delete_by_id(string id) => PersistenceService.Current().deleteObject(default, type, id);
    }
}
