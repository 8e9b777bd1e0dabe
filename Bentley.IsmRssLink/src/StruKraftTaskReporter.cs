/*
 * Tracks a background task's progress and passes progress, state, completion, cancellation and
 * failure to subscribed handlers. A TaskProgressCounter handed to TaskReporter at construction
 * turns a count of finished steps into a percentage. ReportProgressIncrement advances that counter
 * and raises ProgressChanged. Cancellation is cooperative: CancelAsync only sets a flag that the
 * running task must poll through CancellationPending.
 */
using System.ComponentModel;

namespace Bentley.IsmRssLink
{
    internal sealed class TaskProgressCounter
    {
        private int m_ProgressCount;
        private int m_TotalCount;

        public int ProgressPercentage
        {
            get
            {
                // The percentage is truncated to an integer: 3 of 8 steps gives 3/8*100 = 37.5,
                // reported as 37. A total of zero or less reports 0 instead of dividing by zero.
                return m_TotalCount > 0 ? (int)(((double)m_ProgressCount / m_TotalCount) * 100.0) : 0;
            }
        }

        public void IncrementProgress()
        {
            // The count is capped at the total, so extra increments leave the percentage at 100.
            if ((m_ProgressCount + 1) <= m_TotalCount)
            {
                m_ProgressCount++;
            }
        }

        public TaskProgressCounter(int totalCount)
        {            
            m_TotalCount = totalCount;
        }
    }

    internal sealed class TaskReporter
    {
        public enum Status
        {
            Unknown = 0,
            Completed = 1,
            Cancelled = 2,
            Exception = 3
        }

        private TaskProgressCounter m_ProgressCounter;
        private bool m_CancellationPending;
        private Status m_Status;

        public event ProgressChangedEventHandler ProgressChanged;
        public event TaskCompletedHandler TaskCompleted;
        public event TaskExceptionHandler TaskException;
        public event TaskCancelledHandler TaskCancelled;

        public delegate void TaskCompletedHandler();
        public delegate void TaskExceptionHandler(System.Exception e);
        public delegate void TaskCancelledHandler();

        public Status TaskStatus
        {
            get { return m_Status; }
        }

        public void CancelAsync()
        {
            m_CancellationPending = true;
        }

        public bool CancellationPending
        {
            get
            {
                return m_CancellationPending;
            }
        }

        public void ReportCompleted()
        {
            if (TaskCompleted == null)
            {
                return;
            }

            TaskCompleted();
            // The status changes only after the handler returns, and only when a handler is
            // attached. With no subscriber, TaskStatus keeps its previous value.
            m_Status = Status.Completed;
        }

        public void ReportCancelled()
        {
            if (TaskCancelled == null)
            {
                return;
            }

            TaskCancelled();
            m_Status = Status.Cancelled;
        }

        public void ReportException(System.Exception e)
        {
            if (TaskException == null)
            {
                return;
            }

            TaskException(e);
            m_Status = Status.Exception;
        }

        public void ReportProgressIncrement()
        {
            if (ProgressChanged == null)
            {
                return;
            }

            // The counter advances only when ProgressChanged has a subscriber, so steps reported
            // with no listener are never counted.
            m_ProgressCounter.IncrementProgress();
            ReportProgress(m_ProgressCounter.ProgressPercentage);
        }

        public void ReportProgress(int percentProgress)
        {
            ReportProgress(percentProgress, null);
        }

        public void ReportState(LogMessage logMessage)
        {
            ReportProgress(m_ProgressCounter.ProgressPercentage, logMessage);
        }

        public void ReportState(int percentProgress, string logMessage)
        {
            ReportProgress(m_ProgressCounter.ProgressPercentage, logMessage);
        }

        public void ReportProgress(int percentProgress, object userState)
        {            
            ProgressChangedEventArgs e = new ProgressChangedEventArgs(percentProgress, userState);
            
            if (ProgressChanged != null)
            {
                ProgressChanged(this, e);
            }            
        }

        public TaskReporter(TaskProgressCounter progressCounter)
        {
            m_ProgressCounter = progressCounter;
        }
    }
}
