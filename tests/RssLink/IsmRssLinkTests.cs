/*
 * Drives the link through LinkHost in the ways the analysis program does: queries, the user
 * options dialog, the file dialogs, refused jobs and cancelling a running job. Each dialog is
 * answered by LinkHost.AnswerLater, which is started before the call that opens the dialog because
 * that call blocks the host's thread until the dialog closes. The tests join the UserOptions
 * collection because they write the same registry key as the filter tests. Temp folders are unique
 * to each test and are deleted afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Tests.RssLink
{
    // The link as the analysis program joins it (see examples/RssLink.cs): created on the host's UI
    // thread, initialised, called with the host window's handle.
    [Collection("UserOptions")]
    public class IsmRssLinkTests
    {
        const string OptionsKey = @"Software\Bentley\IsmRssLink\Options";

        [Fact]
        public void QueriesAnswerVersionInstallationAndIfcExport()
        {
            using (var host = new LinkHost())
            {
                Assert.Equal("01.00.00.00", host.Call(l => l.GetVersion()));
                Assert.True(host.Call(l => l.IsIsmInstalled()));
                Assert.True(host.Call(l => l.IsIfcExportAvailable()));
            }
        }

        // OK saves the five options where the export handlers and the model filter 021 read them; in
        // Metric the minimum reaction is edited in kN and stored in kips.
        [Fact]
        public void UserOptionsAreSavedOnOkOnly()
        {
            // Starting without the key lets the first dialog, which is closed without OK, prove
            // that it wrote nothing.
            Registry.CurrentUser.DeleteSubKeyTree(OptionsKey, false);
            using (var host = new LinkHost())
            {
                // Closing the form without pressing OK is the cancel path, so the key must still
                // be missing afterwards.
                var answered = LinkHost.AnswerLater("UserOptionsForm", form => form.Close());
                host.Call(l => { l.UserOptionsForm(host.Hwnd, 0); return 0; });
                Assert.True(answered.Result);
                Assert.Null(Registry.CurrentUser.OpenSubKey(OptionsKey));

                answered = LinkHost.AnswerLater("UserOptionsForm", form =>
                {
                    LinkHost.Find<CheckBox>(form, "chkExportRebar").Checked = false;
                    LinkHost.Find<CheckBox>(form, "chkReactionsFactored").Checked = false;
                    LinkHost.Find<NumericUpDown>(form, "numScaleFactor").Value = 1.5m;
                    // 8.896 kN is stored as 2.0 kips, since one kip is about 4.448 kN. The check
                    // below compares to three decimals.
                    LinkHost.Find<NumericUpDown>(form, "numMinimum").Value = 8.896m;
                    LinkHost.Find<Button>(form, "btnOk").PerformClick();
                });
                host.Call(l => { l.UserOptionsForm(host.Hwnd, 1); return 0; });
                Assert.True(answered.Result);
            }
            try
            {
                using (var key = Registry.CurrentUser.OpenSubKey(OptionsKey))
                {
                    // Check boxes are stored as 0 or 1 integers. BeamReactionsExportEnabled is 1
                    // even though this test never touched it.
                    Assert.Equal(0, key.GetValue("ExportRebar"));
                    Assert.Equal(1, key.GetValue("BeamReactionsExportEnabled"));
                    Assert.Equal(0, key.GetValue("BeamReactionsExportFactored"));
                    // Numbers are stored as invariant-culture strings, so they are read back with
                    // InvariantCulture.
                    Assert.Equal("1.5", key.GetValue("BeamReactionsExportScaleFactor"));
                    Assert.Equal(2.0, double.Parse((string)key.GetValue("BeamReactionsExportMinimum"), System.Globalization.CultureInfo.InvariantCulture), 3);
                }
            }
            finally
            {
                // The key is removed again so that later tests in the collection start without
                // stored options.
                Registry.CurrentUser.DeleteSubKeyTree(OptionsKey, false);
            }
        }

        // The dialog suggests <model name>.ism.dgn beside the model; when that file exists, saving asks
        // before overwriting it and opening accepts it; cancelling gives an empty path.
        [Fact]
        public void FileDialogsGiveTheChosenPathOrEmpty()
        {
            // A unique folder for each run means the suggested file name meets only the files this
            // test creates.
            string dir = Path.Combine(Path.GetTempPath(), "rsslink-dlg-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string rss = Path.Combine(dir, "Frame.rss");
            string existing = Path.Combine(dir, "Frame.ism.dgn");
            // Frame.ism.dgn exists beforehand, so saving raises the overwrite question, which the
            // second AnswerLater answers.
            File.WriteAllText(existing, "");
            try
            {
                using (var host = new LinkHost())
                {
                    // Both answerers start before the call because SaveFileDialog blocks the host
                    // thread until its dialogs close; the overwrite box opens only after Save is
                    // pressed.
                    var answered = LinkHost.AnswerLater("DialogForm", form => Press(form, "Save"));
                    var overwrite = LinkHost.AnswerLater("MessageBoxForm", form => Press(form, "OK"));
                    string path = host.Call(l => { string p; l.SaveFileDialog(host.Hwnd, "Save repository", rss, out p); return p; });
                    Assert.True(answered.Result);
                    Assert.True(overwrite.Result);
                    Assert.Equal(existing, path);

                    answered = LinkHost.AnswerLater("DialogForm", form => Press(form, "Open"));
                    path = host.Call(l => { string p; l.OpenFileDialog(host.Hwnd, "Open repository", rss, out p); return p; });
                    Assert.True(answered.Result);
                    Assert.Equal(existing, path);

                    answered = LinkHost.AnswerLater("DialogForm", form => Press(form, "Cancel"));
                    path = host.Call(l => { string p; l.OpenFileDialog(host.Hwnd, "Open repository", rss, out p); return p; });
                    Assert.True(answered.Result);
                    // Cancelling gives an empty string, not null.
                    Assert.Equal("", path);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // A refused call sets the message and sends no window message.
        [Fact]
        public void JobsRefuseMissingSourcesAndExistingTargets()
        {
            string dir = Path.Combine(Path.GetTempPath(), "rsslink-ref-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string rss = Path.Combine(dir, "Frame.rss"), repository = Path.Combine(dir, "Frame.ism.dgn"), ifc = Path.Combine(dir, "Frame.ifc");
            try
            {
                using (var host = new LinkHost())
                {
                    // With nothing on disk, each job reports its own source as missing: the model
                    // for CreateRepository and the repository for CreateFromRepository. The
                    // message comes back through ref m.
                    Assert.Equal("The file " + rss + " does not exist.", host.Call(l => { string m = ""; l.CreateRepository(host.Hwnd, rss, repository, true, ref m); return m; }));
                    Assert.Equal("The file " + repository + " does not exist.", host.Call(l => { string m = ""; l.CreateFromRepository(host.Hwnd, rss, repository, ref m); return m; }));
                    File.WriteAllText(rss, "");
                    File.WriteAllText(repository, "");
                    File.WriteAllText(ifc, "");
                    // With all three files present, each job reports its target as already
                    // existing.
                    Assert.Equal("The file " + repository + " already exists.", host.Call(l => { string m = ""; l.CreateRepository(host.Hwnd, rss, repository, true, ref m); return m; }));
                    Assert.Equal("The file " + rss + " already exists.", host.Call(l => { string m = ""; l.CreateFromRepository(host.Hwnd, rss, repository, ref m); return m; }));
                    Assert.Equal("The file " + ifc + " already exists.", host.Call(l => { string m = ""; l.ExportToIfc(host.Hwnd, rss, ifc, ref m); return m; }));
                    // A short wait is enough to show that none of the five refused calls posted a
                    // status.
                    Assert.Equal(-1, host.WaitForStatus(200));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// A one-story model in English units. The cancel test expects the export of this model to
        /// stop at the manual mapping dialog.
        /// </summary>
        const string SmallModel = @"<Model eUnits='eUnitsEnglish' eDisplayUnits='eUnitsEnglish' strMasterTable='ramaisc.tab' strDeckTable='deck.dck' lNextUID='10'>
  <Stories><Story lUID='1' strLabel='Level 1' lFloorTypeID='2' dFlrHeight='144' /></Stories>
  <FloorTypes><FloorType lUID='2' strLabel='Floor' /></FloorTypes>
  <SteelCriteria strMasterSteelTable='ramaisc' strJstDefUniformStdJstTable='joists' strJstDefUniformCSJstTable='csjoists' />
</Model>";

        // While a job waits in its mapping dialog, another job is refused and CancelTask marks the
        // job; once the dialog is accepted the job ends Cancelled and writes no repository.
        [Fact]
        public void CancelTaskEndsTheRunningJobAsCancelled()
        {
            string dir = Path.Combine(Path.GetTempPath(), "rsslink-cancel-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string rss = Path.Combine(dir, "Frame.rss"), repository = Path.Combine(dir, "Frame.ism.dgn");
            File.WriteAllText(rss, SmallModel);
            try
            {
                using (var host = new LinkHost())
                {
                    string refused = null;
                    // This runs on a worker thread while the first job is inside its dialog. Its
                    // host.Call requests are queued to the host thread, and the dialog's modal
                    // loop keeps serving them.
                    var answered = LinkHost.AnswerLater("ManualMappingDialog", form =>
                    {
                        refused = host.Call(l => { string m = ""; l.CreateRepository(host.Hwnd, rss, Path.Combine(dir, "Second.ism.dgn"), true, ref m); return m; });
                        host.Call(l => { l.CancelTask(); return 0; });
                        LinkHost.Find<Button>(form, "btnOk").PerformClick();
                    });
                    // An empty message means the job was accepted; its outcome arrives later as
                    // the window message.
                    Assert.Equal("", host.Call(l => { string m = ""; l.CreateRepository(host.Hwnd, rss, repository, true, ref m); return m; }));
                    Assert.True(answered.Result);
                    // 2 is Cancelled, so accepting the dialog afterwards does not undo the earlier
                    // CancelTask.
                    Assert.Equal(2, host.WaitForStatus());
                    Assert.Equal("A previous task is still running.", refused);
                    Assert.False(File.Exists(repository));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        static void Press(Form form, string text)
        {
            // The search covers nested controls as well as direct children. First takes the
            // earliest match in depth-first order.
            LinkHost.AllControls(form).OfType<Button>().First(b => b.Text == text).PerformClick();
        }
    }
}
