using System;
using System.Linq;
using ixsavo.common.dao.design.dto;
using ixsavo.common.util;
using ixsavo.model.design;
using jalrofen.app;
using Xunit;

public class DesignDaoTests {
    [Fact]
    public void a_stored_beam_design_is_listed_opened_by_its_handle_and_gone_once_deleted() {
        AppStart.ensureStarted();
        var user = new user_context();
        var dao = user_context.daos["beam-analysis"];
        var id = Guid.NewGuid().ToString("N");
        dao.store(user, new BeamAnalysisFile { id = id, revision = "r1", version = BeamAnalysisFile.currentVersion, title = "Roof beam", updatedOn = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() });

        Assert.Equal("Roof beam", dao.type_iterator.all(user).First(h => h.info.id == id).info.title);
        design_handle opened = null;
        // The handle is read right after subscribe, so it is delivered before subscribe returns.
        // An error is rethrown and fails the test.
        dao.type_iterator.beam_from_handle(user, "beam-analysis", id).subscribe(h => opened = h, e => throw e);
        Assert.Equal("Roof beam", ((BeamAnalysisFile)opened.analysisModel.load()).title);

        dao.delete_by_id(id);
        Assert.DoesNotContain(dao.type_iterator.all(user), h => h.info.id == id);
        Exception missing = null;
        // An unknown id comes as an error through the callback, not as a thrown exception.
        dao.type_iterator.beam_from_handle(user, "beam-analysis", "no-such-design").subscribe(_ => { }, e => missing = e);
        Assert.NotNull(missing);
    }
}
