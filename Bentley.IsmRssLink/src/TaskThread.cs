using System;
using System.Threading;

namespace Bentley.IsmRssLink
{
    /// <summary>
    /// Utility class for client applications to run simple tasks in a background thread.<br/>
    /// </summary>
    /// <remarks>
    /// <example>
    /// This sample shows how to use this class:
    /// <code>
    /// <![CDATA[
    /// TaskThread thread = new TaskThread ();
    /// thread.Run (new TaskThread.TaskMethod (this.DoStuff));
    /// ]]>
    /// </code>
    /// </example>
    /// </remarks>
    internal class TaskThread
    {
        private Thread m_Thread;
        private TaskMethod m_TaskMethod;
        /// <summary>
        /// Set by the worker thread and read by other threads with no lock or volatile, so a reader
        /// may see a stale value.
        /// </summary>
        private bool m_Running;

        /// <summary>
        /// Constructor
        /// </summary>
        public TaskThread ()
        {
            m_Running = false;
        }

        /// <summary>
        /// Determines or sets whether the thread is busy.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return m_Running;
            }
            set
            {
                m_Running = value;
            }
        }

        /// <summary>
        /// Delegate that wraps the method to run in background
        /// </summary>
        public delegate void TaskMethod ();
        
        private void Exec ()
        {
            // IsBusy only turns true once the new thread starts running, so right after Run
            // returns it may still read false.
            m_Running = true;
            // If the method throws, the next line is skipped, IsBusy stays true, and the unhandled
            // exception ends the process.
            m_TaskMethod ();
            m_Running = false;            
        }

        /// <summary>
        /// Launches the thread to run the specified method
        /// </summary>
        /// <param name="method"></param>
        public void Run (TaskMethod method)
        {
            // A second Run while a task is still running replaces this field and starts a further
            // thread; nothing here blocks it.
            m_TaskMethod = method;
            // A job builds its handlers before it sets its own reporter, and what they report then must not
            // reach the last job's reporter, whose log window may be closed.
            TaskContext.CurrentTask = null;

            m_Thread = new Thread (new ThreadStart (Exec));
            // Uses a single-threaded apartment, which COM and Windows Forms components created by
            // the task need; it must be set before Start.
            m_Thread.SetApartmentState (ApartmentState.STA);
            // The thread is a foreground thread, so the process keeps running until the task
            // returns.
            m_Thread.Start ();            
        }
    }
}
