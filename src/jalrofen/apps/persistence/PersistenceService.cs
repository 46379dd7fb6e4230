/*
 * Contract for storing, loading, listing, deleting and setting the head revision of persisted
 * models, each addressed by collection and id. Static helpers lay out a collection on disk: under
 * its raw path, RevisionStore.fsPath resolves an ids.json file, a deleted-ids.json file and a
 * revisions directory.
 */
using System.IO;
using jalrofen.doc;
using jalrofen.domain;
using jalrofen.app;

namespace jalrofen.apps.persistence
{
	interface PersistenceService
	{
		/// <summary>The service the app keeps its objects with, once one is configured.</summary>
		static PersistenceService Current() => PersistenceServiceInstance.current;

		static string fsCollectionIdsPath(user_context context, string rawCollectionPath) =>
			RevisionStore.fsPath(rawCollectionPath + "/ids.json");
		static string fsCollectionDeletedIdsPath(user_context context, string rawCollectionPath) =>
			RevisionStore.fsPath(rawCollectionPath + "/deleted-ids.json");
		/// <summary>
		/// Directory.CreateDirectory also creates any missing parent folders and does nothing when
		/// the folder already exists, so calling setup again for the same collection leaves the
		/// existing revisions in place.
		/// </summary>
		static void setupCollectionStorage(string rawCollectionPath) =>
			Directory.CreateDirectory(RevisionStore.fsPath(rawCollectionPath + "/revisions"));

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
