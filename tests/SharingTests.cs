using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using DesignPortal;
using Foundation;
using frame.model.file;
using ixsavo.model.design;
using ixsavo.view.components;
using ixsavo.view.design.editor;
using ixtaro.ios.view;
using jalrofen.app;
using jalrofen.view;
using Newtonsoft.Json;
using UIKit;
using Xunit;

/// The design screen's Share buttons through the design portal, here its stand-in on a free local port.
public class SharingTests : IDisposable {
    readonly PortalServer portal = new();
    static UINavigationController navigation => (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;

    public SharingTests() {
        AppStart.ensureStarted();
        Configuration.Current = new Configuration { DesignPortalUrl = portal.url };
    }

    public void Dispose() {
        if (navigation.PresentedViewController != null) navigation.DismissViewController(false, null);
        portal.Dispose();
    }

    /// Runs the main loop until the portal has answered and the app has shown what it answered.
    static T waitFor<T>(Func<T> shown) where T : class {
        for (var i = 0; i < 500; i++, Thread.Sleep(10)) {
            MainLoop.run();
            if (shown() is { } found) return found;
        }
        throw new TimeoutException();
    }

    static RoundButtonUIViewEx exportButton<T>(DesignView view) where T : RoundButtonUIViewEx {
        var toolbar = view.children.OfType<DesignViewTopToolbar>().Single();
        DesignViewTests.tap(toolbar.children.OfType<RoundButtonUIViewEx>().Single(b => b.text == "Share"));
        return toolbar.children.OfType<T>().Single();
    }

    [Fact]
    public void a_beam_design_shared_as_a_link_is_uploaded_to_the_portal_whose_link_opens_the_same_design() {
        var view = DesignViewTests.open();

        DesignViewTests.tap(exportButton<ExportLinkButton>(view));
        var sheet = waitFor(() => navigation.PresentedViewController as UIActivityViewController);
        var link = ((UIActivityItemSource)sheet.ActivityItems.Single()).GetItemForActivity(sheet, null).ToString();

        Assert.StartsWith(portal.url + "/oauth1/launch?beam-analysis=", link);
        var shared = JsonConvert.DeserializeObject<DesignFilesPackage>(new HttpClient().GetStringAsync(link).Result).beam_design;
        var design = (BeamAnalysisFile)view.controller.model.design;
        Assert.Equal((design.id, "Floor beam", 6.0, 2), (shared.id, shared.title, shared.beamLength.Value.value, shared.supports.Count));

        var openHere = sheet.ApplicationActivities.OfType<CustomBrowserActivity>().Single();
        openHere.Prepare(new NSObject[] { new NSUrl(link) });
        openHere.Perform();
        Assert.Equal(link, UIApplication.SharedApplication.OpenedUrls.Last().ToString());
    }

    [Fact]
    public void a_beam_design_exported_as_pdf_saves_the_portals_pdf_of_it() {
        var view = DesignViewTests.open();

        DesignViewTests.tap(exportButton<ExportPdfButton>(view));
        var dialog = waitFor(() => navigation.TopViewController as UIDocumentViewController);
        var done = dialog.NavigationItem.LeftBarButtonItem;
        ((EventHandler)typeof(UIBarButtonItem).GetField("Clicked", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(done))(done, EventArgs.Empty);
        navigation.PopViewController(false);

        var file = (UIDocumentInteractionController)typeof(NativeIosSaveFileDialog).GetField("documentControllerRef", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        var pdf = Encoding.Latin1.GetString(File.ReadAllBytes(file.Url.Path));
        Assert.Equal("Floor beam.pdf", file.Name);
        Assert.StartsWith("%PDF-1.4", pdf);
        Assert.Contains("(Floor beam) Tj", pdf);
        Assert.EndsWith("%%EOF\n", pdf);
    }
}
