/*
 * Drives the link plug-in from a console. Run starts a single-threaded-apartment thread that runs
 * a window's message loop. When the window is shown, HostWindow.Start creates and initializes the
 * link and calls the requested command with the window's handle. Immediate commands print a result
 * and the window closes at once. Commands that start a background job leave the window open
 * (Waiting) until WndProc receives the registered "IsmRssLink" message. That message's LParam
 * becomes Status, which decides the exit code. Exceptions on the UI thread are captured and
 * rethrown on the calling thread.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Bentley.IsmRssLink;
using Bentley.IsmRssLink.UI.FileDlgExtenders;

namespace Examples
{
  /// <summary>
  /// The analysis-program host of the link plug-in: `rsslink <command> <args>`. It opens a window, creates
  /// IsmRssLink, calls Init and the command with the window's handle, prints what comes back and, for a
  /// background job, waits for the "IsmRssLink" window message and prints its status.
  /// </summary>
  internal static class RssLink
  {
    /// <summary>
    /// Indexed by the LParam of the link's window message; a value outside 0–3 is printed as its
    /// number.
    /// </summary>
    private static readonly string[] Statuses = { "Unknown", "Completed", "Cancelled", "Exception" };

    public static int Run(string[] args)
    {
      // The host's window and the plug-in's windows live on one STA thread with a message loop; an exception
      // there goes to the caller.
      int result = 2;
      Exception error = null;
      var ui = new Thread(() => { try { result = RunHost(args); } catch (Exception e) { error = e; } });
      ui.SetApartmentState(ApartmentState.STA);
      ui.Start();
      ui.Join();
      // Rethrows the exception captured on the UI thread on the calling thread, so the caller's
      // own handler sees it.
      if (error != null) throw error;
      return result;
    }

    private static int RunHost(string[] args)
    {
      var host = new HostWindow();
      int result = 2;
      // Start runs on Shown, so the handle exists and the loop is running; unless a job is
      // waiting, the window closes at once and Application.Run returns.
      host.Shown += (s, e) => { result = host.Start(args); if (!host.Waiting) host.Close(); };
      Application.Run(host);
      // A null Status means no window message arrived, as for an immediate or refused command, so
      // Start's return code counts; otherwise "Completed" gives 0 and any other status gives 1.
      return host.Status == null ? result : (host.Status == "Completed" ? 0 : 1);
    }

    private sealed class HostWindow : Form
    {
      /// <summary>
      /// The same string registers to the same message id in every process of the session, which is
      /// how the plug-in's notification is recognised here.
      /// </summary>
      private readonly int m_WmIsmRssLink = (int)NativeMethods.RegisterWindowMessage("IsmRssLink");
      private IsmRssLink m_Link;

      public bool Waiting { get; private set; }
      public string Status { get; private set; }

      public HostWindow()
      {
        Text = "Analysis program";
        ShowInTaskbar = false;
      }

      public int Start(string[] args)
      {
        string command = args.Length > 0 ? args[0] : "";
        string[] a = args.Skip(1).ToArray();
        // A job's last word "cancel": the host cancels the job once it has started.
        bool cancel = a.LastOrDefault() == "cancel";
        if (cancel) a = a.Take(a.Length - 1).ToArray();
        m_Link = new IsmRssLink();
        m_Link.Init();
        int hwnd = Handle.ToInt32();
        string message = "";
        string path;
        switch (command)
        {
          case "version": Console.WriteLine(m_Link.GetVersion()); return 0;
          case "installed": Console.WriteLine(m_Link.IsIsmInstalled()); return 0;
          case "ifcavailable": Console.WriteLine(m_Link.IsIfcExportAvailable()); return 0;
          case "options": m_Link.UserOptionsForm(hwnd, a.Length > 0 ? int.Parse(a[0]) : 0); return 0;
          case "open": m_Link.OpenFileDialog(hwnd, Arg(a, 0), Arg(a, 1), out path); Console.WriteLine("path: " + path); return 0;
          case "save": m_Link.SaveFileDialog(hwnd, Arg(a, 0), Arg(a, 1), out path); Console.WriteLine("path: " + path); return 0;
          case "createrepository": m_Link.CreateRepository(hwnd, Arg(a, 0), Arg(a, 1), Flag(a, 2), ref message); break;
          case "createrepository2": m_Link.CreateRepository2(hwnd, Arg(a, 0), Arg(a, 1), Flag(a, 2), Flag(a, 3), ref message); break;
          case "createfromrepository":
            // A third argument selects the overload that takes units as an int.
            if (a.Length > 2) m_Link.CreateFromRepository(hwnd, a[0], a[1], int.Parse(a[2]), ref message);
            else m_Link.CreateFromRepository(hwnd, Arg(a, 0), Arg(a, 1), ref message);
            break;
          case "updaterepository": m_Link.UpdateRepository(hwnd, Arg(a, 0), Arg(a, 1), Flag(a, 2), ref message); break;
          case "updatefromrepository": m_Link.UpdateFromRepository(hwnd, Arg(a, 0), Arg(a, 1), ref message); break;
          case "exporttoifc": m_Link.ExportToIfc(hwnd, Arg(a, 0), Arg(a, 1), ref message); break;
          case "updaterepository2":
            // Synchronous: it reports through message only.
            if (a.Length > 4) m_Link.UpdateRepository2(hwnd, a[0], a[1], a[2], a[3], a[4], Flag(a, 5), ref message);
            else m_Link.UpdateRepository2(hwnd, Arg(a, 0), Arg(a, 1), Flag(a, 2), ref message);
            Console.WriteLine(message.Length == 0 ? "done" : "message: " + message);
            return message.Length == 0 ? 0 : 1;
          default:
            Console.Error.WriteLine("usage: Examples rsslink <command> <args>");
            Console.Error.WriteLine("  version | installed | ifcavailable");
            Console.Error.WriteLine("  options <units: 0 English, 1 Metric>");
            Console.Error.WriteLine("  open|save <caption> <model.rss>");
            Console.Error.WriteLine("  createrepository <model.rss> <repository> [gui]");
            Console.Error.WriteLine("  createrepository2 <model.rss> <repository> [mru] [gui]");
            Console.Error.WriteLine("  createfromrepository <model.rss> <repository> [units]");
            Console.Error.WriteLine("  updaterepository <model.rss> <repository> [gui]");
            Console.Error.WriteLine("  updatefromrepository <model.rss> <repository>");
            Console.Error.WriteLine("  updaterepository2 [<filter dll> <filter class> <initializer>] <source> <target> [gui]");
            Console.Error.WriteLine("  exporttoifc <model.rss> <file.ifc>");
            Console.Error.WriteLine("  a job's last word cancel: the host cancels the job once it has started");
            return 2;
        }
        // A job call that fills message did not start a job.
        if (message.Length > 0)
        {
          // A refused call sends no window message.
          Console.WriteLine("message: " + message);
          return 1;
        }
        // Keeps the Shown handler from closing the window; WndProc closes it when the status
        // arrives.
        Waiting = true;
        if (cancel)
        {
          // CancelTask reaches the job once the job's thread has made its task, so it is called
          // until the job's window message arrives.
          var timer = new System.Windows.Forms.Timer { Interval = 100 };
          // Ticks on the UI thread every 100 ms until the message loop ends with the window.
          timer.Tick += (s, e) => m_Link.CancelTask();
          timer.Start();
        }
        return 0;
      }

      protected override void WndProc(ref Message m)
      {
        if (m.Msg == m_WmIsmRssLink)
        {
          int status = m.LParam.ToInt32();
          // An LParam of 2 gives "Cancelled"; an LParam of 7 gives "7".
          Status = status >= 0 && status < Statuses.Length ? Statuses[status] : status.ToString();
          Console.WriteLine("status: " + Status);
          // BeginInvoke defers Close until this message has been handled, so base.WndProc still
          // runs on an open window.
          BeginInvoke(new Action(Close));
        }
        base.WndProc(ref m);
      }
    }

    /// <summary>
    /// A missing argument becomes the empty string.
    /// </summary>
    private static string Arg(string[] a, int i) { return a.Length > i ? a[i] : ""; }

    /// <summary>
    /// Only "gui", "mru", "true" or "1" count as set; any other word, or a missing one, gives
    /// false.
    /// </summary>
    private static bool Flag(string[] a, int i) { return a.Length > i && (a[i] == "gui" || a[i] == "mru" || a[i] == "true" || a[i] == "1"); }
  }
}
