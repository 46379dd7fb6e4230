using System;
using System.IO;
using frame.model.file;
using frame.service.api;
using ixsavo.model.design;
using ixtaro.numerics;
using jalrofen.apps.persistence;
using Newtonsoft.Json;
using Xunit;

public class DesignFilesPackageTests : IDisposable {
    /// <summary>
    /// Each test instance gets a collection of its own, so stored designs don't mix between runs.
    /// Dispose deletes its folder.
    /// </summary>
    readonly string collection = "tests-" + Guid.NewGuid().ToString("N");
    /// <summary>
    /// GetTempFileName creates the file empty. The package is written over it, and Dispose deletes
    /// it.
    /// </summary>
    readonly string path = Path.GetTempFileName();

    public DesignFilesPackageTests() => AppStart.ensureStarted();
    public void Dispose() {
        File.Delete(path);
        if (Directory.Exists(RevisionStore.fsPath(collection))) Directory.Delete(RevisionStore.fsPath(collection), true);
    }

    static vector_with_units at(double x, double y) => new() {
        x = value_with_units.fromDouble(x, MomentUnits.KiloNewtonMeter.key), y = value_with_units.fromDouble(y, MomentUnits.KiloNewtonMeter.key)
    };

    [Fact]
    public void a_frame_package_file_imports_into_the_store_and_reads_back_whole() {
        var frame = new FrameDesignFile {
            id = "frame-1", revision = "r1", version = FrameDesignFile.currentVersion, title = "Portal",
            nodes = [new frame_node { id = "0", position = at(0, 0), constrainX = 1, constrainY = 1 }, new frame_node { id = "1", position = at(4, 3), forceY = -10 }],
            connections = [new frame_connection { id = "c0", revision = "b1", start = "0", end = "1", end_hinged = true }],
            format = new report_formatting { notation = "engineering", significantFigures = 3 },
        };
        File.WriteAllText(path, JsonConvert.SerializeObject(new DesignFilesPackage { version = DesignFilesPackage.currentVersion, frame_design = frame }));

        PackageImportService.import(path, null);
        // The package is read back from the file and unpacked into this test's collection rather
        // than the app's own.
        PackageImportService.unpack(DesignFilesPackage.read_design_package_for(path), null, collection);

        var read = PersistenceService.Current().loadObject<FrameDesignFile>(null, collection, "frame-1", null);
        Assert.Equal(frame.nodes, read.nodes);
        Assert.Equal(frame.connections, read.connections);
        Assert.Equal(("Portal", "engineering"), (read.title, read.format.notation));
    }

    [Fact]
    public void a_package_of_another_format_version_is_refused() {
        // "0.3" is not the current format version, so import refuses it.
        var package = new DesignFilesPackage { version = "0.3" };

        Assert.Throws<PackageImportException>(() => PackageImportService.import(package, null));
    }
}
