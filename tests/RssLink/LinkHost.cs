using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Bentley.IsmRssLink;
using Bentley.IsmRssLink.UI.FileDlgExtenders;

namespace Tests.RssLink
{
    /// <summary>
    /// Plays the analysis program: a window on an STA thread with a message loop, the link created and
    /// initialised there, its calls made on that thread, and the "IsmRssLink" message's status collected.
    /// </summary>
    internal sealed class LinkHost : IDisposable
    {
        private readonly Thread m_Ui;
        private HostWindow m_Window;
        private readonly ManualResetEventSlim m_Ready = new ManualResetEventSlim();
        private readonly ManualResetEventSlim m_StatusArrived = new ManualResetEventSlim();
        private int m_Status = -1;
        private Exception m_StartFailure;

        public IsmRssLink Link { get; private set; }
        public int Hwnd { get; private set; }

        public LinkHost()
        {
            m_Ui = new Thread(() =>
            {
                // An exception in a window procedure is reported, not left to end this thread's loop while
                // the link still talks to the window.
                Application.ThreadException += (sender, e) => Console.Error.WriteLine(e.Exception);
                try
                {
                    m_Window = new HostWindow(this);
                    Link = new IsmRssLink();
                    Link.Init();
                    Hwnd = m_Window.Handle.ToInt32();
                }
                catch (Exception e)
                {
                    // A host that cannot start fails the test instead of leaving it waiting.
                    m_StartFailure = e;
                    return;
                }
                finally
                {
                    m_Ready.Set();
                }
                // Mono's WinForms can throw out of the loop itself when another thread invalidates one of this
                // thread's windows (the list of invalid areas changed while it was read): the loop goes on, as the
                // host's does on Windows, instead of ending this thread while the link still talks to it.
                while (!m_Window.IsDisposed)
                {
                    try { Application.Run(m_Window); }
                    catch (InvalidOperationException e) { Console.Error.WriteLine(e); }
                }
            });
            m_Ui.IsBackground = true;
            m_Ui.SetApartmentState(ApartmentState.STA);
            m_Ui.Start();
            m_Ready.Wait();
            if (m_StartFailure != null)
                throw new InvalidOperationException("the host did not start", m_StartFailure);
        }

        /// <summary>Runs a call of the link on the host's thread, as the host makes it.</summary>
        public T Call<T>(Func<IsmRssLink, T> call)
        {
            var result = m_Window.BeginInvoke(new Func<T>(() => call(Link)));
            // A dialog left open fails the test instead of holding the run.
            if (!result.AsyncWaitHandle.WaitOne(60000))
                throw new TimeoutException("the call did not return");
            return (T)m_Window.EndInvoke(result);
        }

        /// <summary>The status the link sent with its window message (1 Completed, 2 Cancelled, 3 Exception); -1 when none came.</summary>
        public int WaitForStatus(int milliseconds = 60000)
        {
            m_StatusArrived.Wait(milliseconds);
            return m_Status;
        }

        public void Dispose()
        {
            // The link's own windows (its log) close with the host, as when the analysis program exits, and are
            // not left behind on an ended thread.
            m_Window.BeginInvoke(new Action(() =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != m_Window && !f.InvokeRequired).ToArray())
                    form.Close();
                m_Window.Close();
            }));
            m_Ui.Join(10000);
        }

        /// <summary>
        /// Waits until a visible form of this type name is open (on any thread) and acts on it on its own
        /// thread; returns false when none opened in time.
        /// </summary>
        public static bool Answer(string formTypeName, Action<Form> act, int milliseconds = 30000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Form form = null;
                try
                {
                    form = Application.OpenForms.Cast<Form>().ToArray().LastOrDefault(f => f.GetType().Name == formTypeName && f.Visible && f.IsHandleCreated);
                }
                catch (InvalidOperationException)
                {
                    // The list changed while it was read (a window of another thread opened or closed).
                }
                if (form != null)
                {
                    Thread.Sleep(200);
                    form.Invoke(new Action(() => act(form)));
                    return true;
                }
                Thread.Sleep(50);
            }
            return false;
        }

        /// <summary>Answers a dialog in the background while the host makes the call that opens it.</summary>
        public static System.Threading.Tasks.Task<bool> AnswerLater(string formTypeName, Action<Form> act)
        {
            return System.Threading.Tasks.Task.Run(() => Answer(formTypeName, act));
        }

        public static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (var child in AllControls(c))
                    yield return child;
            }
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return AllControls(form).OfType<T>().First(c => c.Name == name);
        }

        private sealed class HostWindow : Form
        {
            private readonly LinkHost m_Host;
            private readonly int m_WmIsmRssLink = (int)NativeMethods.RegisterWindowMessage("IsmRssLink");

            public HostWindow(LinkHost host)
            {
                m_Host = host;
                ShowInTaskbar = false;
                CreateHandle();
            }

            protected override void WndProc(ref Message m)
            {
                if (m.Msg == m_WmIsmRssLink)
                {
                    m_Host.m_Status = m.LParam.ToInt32();
                    m_Host.m_StatusArrived.Set();
                }
                base.WndProc(ref m);
            }
        }
    }
}
