using System;
using System.IO;
using System.Linq;
using ixsavo.model;
using jalrofen.apps.objects;
using jalrofen.apps.persistence;
using jalrofen.system;
using Xunit;

public class PersistenceTests : IDisposable {
    /// <summary>
    /// A persisted record of id, revision and title.
    /// </summary>
    record design(string id, string revision, string title) : PersistedModel;

    // A collection of its own under the platform's app data path, removed afterwards.
    readonly string collection = "tests-" + Guid.NewGuid().ToString("N");

    public PersistenceTests() => AppStart.ensureStarted();
    /// <summary>
    /// xUnit makes one instance per test and disposes it, so each test's collection is deleted
    /// recursively.
    /// </summary>
    public void Dispose() => Directory.Delete(RevisionStore.fsPath(collection), true);

    [Fact]
    public void stored_objects_load_by_head_and_revision_and_a_deleted_one_leaves_the_list() {
        var store = PersistenceService.Current();
        store.storeObject(default, collection, new design("d1", "r1", "first"), false, true);
        // Storing r2 after r1 makes r2 the head, which a null revision loads.
        store.storeObject(default, collection, new design("d1", "r2", "second"), false, true);
        store.storeObject(default, collection, new design("d2", "r1", "other"), false, true);

        Assert.Equal("second", store.loadObject<design>(default, collection, "d1", null).title);
        Assert.Equal("first", store.loadObject<design>(default, collection, "d1", "r1").title);
        // Setting the head back to r1 changes what a null revision loads.
        store.setHead(default, collection, "d1", "r1");
        Assert.Equal("first", store.loadObject<design>(default, collection, "d1", null).title);

        // A deleted object no longer appears among all objects; d2 is untouched.
        store.deleteObject(default, collection, "d1");
        Assert.Equal(new[] { "d2" }, store.loadAllObjects<design>(default, collection).Select(d => d.id));
    }

    [Fact]
    public void migration_moves_the_legacy_deleted_flags_into_the_ledger() {
        var svc = (AppPersistenceService)PersistenceService.Current();
        // Storage for the collection is set up before the legacy ids file is written.
        PersistenceService.setupCollectionStorage(collection);
        var legacy = new ImmutableObjectIds(LocalDateTime.Now);
        legacy.Deserialized.Add("kept", new ImmutableObjectIds.entry { revision = "r1" });
        legacy.Deserialized.Add("gone", new ImmutableObjectIds.entry { revision = "r1", deleted = true });
        svc.write(PersistenceService.fsCollectionIdsPath(default, collection), legacy);

        Migrations.safeMigrateLegacyDeletedObjects(svc, default, collection);

        var ledger = svc.read<DeletedLedger>(PersistenceService.fsCollectionDeletedIdsPath(default, collection));
        // Only the entry flagged deleted moves into the ledger.
        Assert.Equal(new[] { "gone" }, ledger.ids);
    }
}
