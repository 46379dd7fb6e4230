/*
 * Stores each object as JSON files: a head file, optional revision copies, an entry in the
 * collection's ids file naming the head's revision, and a ledger of deleted ids. Writes put the
 * head file first and the ids file second. Deletion only appends to the ledger, and listing skips
 * ledgered ids. Old layouts are migrated on demand: keepHead runs before a head is replaced or a
 * revision is read, and the deleted-objects migration runs before each ledger read.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ixsavo.model;
using jalrofen.app;
using jalrofen.apps.objects;
using jalrofen.system;

namespace jalrofen.apps.persistence
{
	// Keeps the app's objects as files on the device (see RevisionStore), with each collection's ids file and deleted-ids ledger.
	class AppPersistenceService : PersistenceService
	{
		string endpoint;

		// Where objects stored remotely would go; they are kept on the device only.
		public void configure(in string endpoint) => this.endpoint = endpoint;

		public void storeObject(user_context context, string collection, PersistedModel obj, bool storeRemotely, bool writeRevision)
		{
			string file = obj.asFile();
			var headers = JObject.Parse(file);
			// The id and revision come from the serialized object's own top-level JSON fields;
			// they are not passed in.
			string id = (string)headers["id"], revision = (string)headers["revision"];
			PersistenceService.setupCollectionStorage(collection);
			keepHead(context, collection, id);
			// Without writeRevision only the head is written, so a later setHead to this revision
			// has no revision file to copy.
			if (writeRevision)
				File.WriteAllText(RevisionStore.fsPath(RevisionStore.get_key(context, collection, id, revision)), file);
			File.WriteAllText(RevisionStore.fsPath(RevisionStore.head_key(context, collection, id)), file);
			// This runs after the head file is written, so the ids entry names the revision the
			// head now holds.
			writeHead(context, collection, id, revision);
			// an object stored again (imported after it was deleted) is listed again
			var deleted = ledger(context, collection).ids;
			if (deleted.Contains(id))
				write(PersistenceService.fsCollectionDeletedIdsPath(context, collection), new DeletedLedger(LocalDateTime.Now, deleted.Where(d => d != id).ToArray()));
		}

		public T loadObject<T>(user_context context, string collection, string id, string maybeRevision)
		where T : class, PersistedModel
		{
			// Only a read by revision migrates the head first. A head read goes straight to the
			// head file, and a missing file gives null.
			if (maybeRevision != null)
				keepHead(context, collection, id);
			string path = RevisionStore.fsPath(maybeRevision == null
				? RevisionStore.head_key(context, collection, id)
				: RevisionStore.get_key(context, collection, id, maybeRevision));
			return fileExists(path) ? read<T>(path) : null;
		}

		public T[] loadAllObjects<T>(user_context context, string collection)
		where T : class, PersistedModel
		{
			var deleted = ledger(context, collection).ids;
			// Ids come from the ids file, not from a directory listing; ids whose head file is
			// missing give null and are dropped.
			return ids(context, collection)
				.Where(pair => !deleted.Contains(pair.Key))
				.Select(pair => loadObject<T>(context, collection, pair.Key, null))
				.Where(obj => obj != null)
				.ToArray();
		}

		public void setHead(user_context context, string collection, string id, string revision)
		{
			keepHead(context, collection, id);
			// The revision file overwrites the head (overwrite is true); File.Copy throws if that
			// revision was never written.
			File.Copy(RevisionStore.fsPath(RevisionStore.get_key(context, collection, id, revision)),
				RevisionStore.fsPath(RevisionStore.head_key(context, collection, id)), true);
			writeHead(context, collection, id, revision);
		}

		/// <summary>
		/// Only appends to the ledger, so the head, its revisions and its ids entry remain.
		/// Deleting twice lists the id twice; storeObject's filter removes every copy.
		/// </summary>
		public void deleteObject(user_context context, string collection, string id) =>
			write(PersistenceService.fsCollectionDeletedIdsPath(context, collection),
				new DeletedLedger(LocalDateTime.Now, ledger(context, collection).ids.Append(id).ToArray()));

		public bool fileExists(string path) => File.Exists(path);
		public T read<T>(string path) => JsonConvert.DeserializeObject<T>(File.ReadAllText(path));
		public void write(string path, object obj) => File.WriteAllText(path, JsonConvert.SerializeObject(obj));

		ImmutableObjectIds ids(user_context context, string collection)
		{
			string path = PersistenceService.fsCollectionIdsPath(context, collection);
			// With no ids file yet, this gives an empty set stamped now and writes nothing.
			return fileExists(path) ? read<ImmutableObjectIds>(path) : new ImmutableObjectIds(LocalDateTime.Now);
		}

		DeletedLedger ledger(user_context context, string collection)
		{
			Migrations.safeMigrateLegacyDeletedObjects(this, context, collection);
			string path = PersistenceService.fsCollectionDeletedIdsPath(context, collection);
			return fileExists(path) ? read<DeletedLedger>(path) : new DeletedLedger(LocalDateTime.Now, new string[0]);
		}

		// A head written before revisions were kept goes into the revision store before it is replaced or read by revision.
		void keepHead(user_context context, string collection, string id) =>
			Migrations.lazyMigrateToRevisionDirectory(context, collection, id, ids(context, collection).Deserialized.GetValueOrDefault(id)?.revision);

		/// <summary>
		/// Copies every existing entry into a fresh ids file stamped now, then sets this id's
		/// entry. That adds or replaces it and drops any legacy deleted flag.
		/// </summary>
		void writeHead(user_context context, string collection, string id, string revision)
		{
			var next = new ImmutableObjectIds(LocalDateTime.Now);
			foreach (var pair in ids(context, collection))
				next.Deserialized.Add(pair.Key, pair.Value);
			next.Deserialized[id] = new ImmutableObjectIds.entry { revision = revision };
			write(PersistenceService.fsCollectionIdsPath(context, collection), next);
		}
	}
}
