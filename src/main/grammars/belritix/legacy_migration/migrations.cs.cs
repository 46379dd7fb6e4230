/*
 * Performs two one-time storage migrations. The first moves deleted flags from a collection's ids
 * file into a separate deleted ledger, and uses the ledger's presence as the sign that the work is
 * done. Its public wrapper catches any exception and hands it to the logger. The second copies a
 * record's head file into the revision store under the head revision's key. It skips the copy when
 * there is no revision, no source file or an existing target, and logs failures at debug level.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using jalrofen.util;
using jalrofen.util.logging;
using jalrofen.system;
using jalrofen.app;
using jalrofen.app.data;
using jalrofen.apps.diagnostics;
using jalrofen.apps.objects;
using ixsavo.model;

namespace jalrofen.apps.persistence {
    static class Migrations {

        /// <summary>
        /// Catches every exception from the migration and passes it to the logger under this
        /// method's context name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void safeMigrateLegacyDeletedObjects(
            AppPersistenceService svc,
            user_context context,
            string rawCollectionPath) {
            try {
                migrateLegacyDeletedObjects(svc, context, rawCollectionPath);
            } catch (Exception ex) {
                logger.for_context("migrateLegacyDeletedObjects")
                    .ThrowingException(ex)
                ;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void migrateLegacyDeletedObjects(
            AppPersistenceService svc,
            user_context context,
            string rawCollectionPath) {

            string idsPath = PersistenceService.fsCollectionIdsPath(
                context,
                rawCollectionPath);
            string deletedObjectsPath = PersistenceService.fsCollectionDeletedIdsPath(
                context,
                rawCollectionPath);

            // Without an ids file there is nothing to migrate for this collection.
            if (!svc.fileExists(idsPath))
                return;
            if (svc.fileExists(deletedObjectsPath))
                return; // Already migrated

            var ids = svc.read<ImmutableObjectIds>(idsPath);
            // Keys whose deleted flag is true go into the ledger, stamped with the current local
            // time; their entries also stay in the ids map.
            var deletedObjects = new DeletedLedger(
                LocalDateTime.Now,
                ids
                    .FindAll(pair => true == pair.Value.deleted)
                    .Select(pair => pair.Key)
                    .ToArray());

            {
                // Rewrites the ids file with a fresh timestamp, copying every pair, including
                // deleted ones, before the ledger is written.
                var new_ids = new ImmutableObjectIds(LocalDateTime.Now);
                foreach (var kv in ids) {
                    new_ids.Deserialized.Add(kv.Key, kv.Value);
                }
                svc.write(idsPath, new_ids);
            }
            // Written last: if this write fails, the ledger is still absent, so the next call
            // migrates again from the rewritten ids file, which still carries every deleted flag.
            svc.write(deletedObjectsPath, deletedObjects);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void lazyMigrateToRevisionDirectory(
            user_context context,
            string rawCollectionPath,
            string id,
            string headRevision) {
            // A null or empty head revision gives no revision key to copy to, so nothing is done.
            if (string.IsNullOrEmpty(headRevision))
                return;

            string headKey = RevisionStore.head_key(context, rawCollectionPath, id);
            string revisionKey = RevisionStore.get_key(
                context,
                rawCollectionPath,
                id,
                headRevision);

            // A failure is logged at debug level with both keys in the message and is not passed
            // on, and the head file stays where it was.
            try {
                copyHeadToRevisionStore(
                    rawCollectionPath,
                    headKey,
                    revisionKey);
            } catch (Exception ex) {
                logger.for_context("lazyMigrateToRevisionStore")
                    .ThrowingException(ex)
                    .debug(() =>
                        new Exception("Failed to migrate " + headKey + " to " + revisionKey, ex))
                ;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void copyHeadToRevisionStore(
            string rawCollectionPath,
            string headKey,
            string revisionKey) {
            string srcPath = RevisionStore.fsPath(headKey);
            string dstPath = RevisionStore.fsPath(revisionKey);

            // With no head file there is nothing to copy.
            if (!File.Exists(srcPath))
                return;
            if (File.Exists(dstPath))
                return; // Maybe already copied by another thread

            // Prepares the collection's storage before the destination file is opened.
            PersistenceService.setupCollectionStorage(rawCollectionPath);

            // Streams the head file's bytes into the new revision file; both streams are closed
            // when the blocks exit, even if the copy throws.
            using (var src = File.OpenRead(srcPath)) {
                using (var dst = File.OpenWrite(dstPath)) {
                    src.CopyTo(dst);
                }
            }

            /* Deliberately we don't delete the original file */
        }
    }
}
