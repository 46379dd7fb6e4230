using System.IO;
using jalrofen.app;

namespace jalrofen.apps.persistence
{
	// Keys of the stored files, relative to the store's root under the platform's app data path:
	// a collection holds its head files, <collection>/<id>.json, and every revision in <collection>/revisions.
	static class RevisionStore
	{
		public static string head_key(user_context context, string rawCollectionPath, string id) =>
			rawCollectionPath + "/" + id + ".json";

		public static string get_key(user_context context, string rawCollectionPath, string id, string revision) =>
			rawCollectionPath + "/revisions/" + id + "@" + revision + ".json";

		public static string fsPath(string key) =>
			Path.Combine(Platform.Current.configuration.appDataPath, Platform.Current.configuration.persistencePathPrefix, key);
	}
}
