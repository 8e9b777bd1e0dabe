using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using Bentley.IsmRssLink;
using Microsoft.Win32;
using Tests.RssLink;
using Xunit;

namespace Tests.RssLinkExport
{
    /// <summary>
    /// Runs a job of the link as the analysis program does (see examples/RssLink.cs), on a copy of
    /// examples/input/ExportFrame.rss, and accepts the dialogs the job opens as a person would: OK in
    /// the change description (after typing one) and the mapping dialog, Yes when items are left unmapped.
    /// </summary>
    internal sealed class ExportRun : IDisposable
    {
        public const string OptionsKey = @"Software\Bentley\IsmRssLink\Options";
        public const string MruKey = @"Software\Bentley\IsmRssLink\V8i\MRU\";
        /// <summary>What the person types as the change description when the link asks for one.</summary>
        public const string ChangeDescription = "Frame exported for review";

        public readonly string Folder = Path.Combine(Path.GetTempPath(), "rsslink-export-" + Guid.NewGuid().ToString("N"));
        public string Rss => Path.Combine(Folder, "Frame.rss");
        public string Repository => Path.Combine(Folder, "Frame.ism.dgn");

        public ExportRun()
        {
            Directory.CreateDirectory(Folder);
            File.Copy(ModelFile(), Rss);
        }

        /// <summary>
        /// Calls the job with the host window's handle and gives the status of the window message (1 Completed);
        /// done, if given, runs once the status has come, while the job's log window is still open.
        /// </summary>
        public static int Job(Func<IsmRssLink, int, string> call, Action done = null)
        {
            using (var host = new LinkHost())
            using (var stop = new CancellationTokenSource())
            {
                var accepting = Task.Run(() => Accept(stop.Token));
                try
                {
                    Assert.Equal("", host.Call(l => call(l, host.Hwnd)));
                    int status = host.WaitForStatus();
                    done?.Invoke();
                    return status;
                }
                finally
                {
                    stop.Cancel();
                    accepting.Wait();
                }
            }
        }

        public int CreateRepository(bool withGui = false, Action done = null)
        {
            return Job((l, hwnd) => { string m = ""; l.CreateRepository(hwnd, Rss, Repository, withGui, ref m); return m; }, done);
        }

        /// <summary>Sets the options where the export handlers read them (null deletes them all).</summary>
        public static void SetOptions(params (string name, object value)[] values)
        {
            Registry.CurrentUser.DeleteSubKeyTree(OptionsKey, false);
            using (var key = Registry.CurrentUser.CreateSubKey(OptionsKey))
                foreach (var v in values)
                    key.SetValue(v.name, v.value);
        }

        /// <summary>The log window of the last job.</summary>
        public static Form LastLog() => Application.OpenForms.Cast<Form>().ToArray().Last(f => f.GetType().Name == "LogForm");

        /// <summary>The errors in the job's log window, each as its message and the element id under it.</summary>
        public static string[] LogErrors()
        {
            var log = LastLog();
            return (string[])log.Invoke(new Func<string[]>(() => LinkHost.Find<TreeView>(log, "logTreeView").Nodes["Error"]?.Nodes.Cast<TreeNode>()
                .SelectMany(m => m.Nodes.Cast<TreeNode>().Select(id => m.Text + " " + id.Text)).ToArray() ?? new string[0]));
        }

        public XDocument Read(string path = null) => XDocument.Load(path ?? Repository);

        public static IEnumerable<XElement> Objects(XDocument repository, string kind) => repository.Root.Elements(kind);

        /// <summary>The Ism id the export stored on the model element of this uid.</summary>
        public string IsmId(int uid)
        {
            return Read(Rss).Descendants().First(e => (string)e.Attribute("lUID") == uid.ToString())
                .Elements("Value").First(v => (string)v.Attribute("name") == "IsmId").Value;
        }

        public void Dispose()
        {
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }

        static string ModelFile()
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string file = Path.Combine(dir.FullName, "examples", "input", "ExportFrame.rss");
                if (File.Exists(file))
                    return file;
            }
            throw new FileNotFoundException("examples/input/ExportFrame.rss");
        }

        static void Accept(CancellationToken stop)
        {
            var answered = new HashSet<Form>();
            while (!stop.IsCancellationRequested)
            {
                Form[] forms;
                try
                {
                    forms = Application.OpenForms.Cast<Form>().ToArray();
                }
                catch (InvalidOperationException)
                {
                    forms = new Form[0];
                }
                foreach (var form in forms.Where(f => !answered.Contains(f) && f.IsHandleCreated && f.Visible))
                {
                    string type = form.GetType().Name;
                    string button = type == "DesignHistoryForm" || type == "ManualMappingDialog" ? "btnOk" : type == "MessageBoxForm" ? "Yes" : null;
                    if (button == null)
                        continue;
                    answered.Add(form);
                    Thread.Sleep(200);
                    form.BeginInvoke(new Action(() =>
                    {
                        if (type == "DesignHistoryForm")
                            LinkHost.Find<TextBox>(form, "txtCommitMessage").Text = ChangeDescription;
                        LinkHost.AllControls(form).OfType<Button>().First(b => b.Name == button || b.Text.Replace("&", "") == button).PerformClick();
                    }));
                }
                Thread.Sleep(50);
            }
        }
    }
}
