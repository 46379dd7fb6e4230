using jalrofen.doc;
using jalrofen.domain;
using jalrofen.app;

namespace jalrofen.apps.persistence
{
	interface PersistenceService
	{
		/// <summary>The service the app keeps its objects with, once one is configured.</summary>
		static PersistenceService Current() => PersistenceServiceInstance.current;

		void configure(in string endpoint);
		void storeObject(user_context context, string collection, global::ixsavo.model.PersistedModel obj, bool storeRemotely, bool writeRevision);
		T loadObject<T>(user_context context, string collection, string id, string maybeRevision)
		where T : class, global::ixsavo.model.PersistedModel;
		T[] loadAllObjects<T>(user_context context, string collection)
		where T : class, global::ixsavo.model.PersistedModel;
		void setHead(user_context context, string collection, string id, string revision);
		void deleteObject(user_context context, string collection, string id);
	}
}
