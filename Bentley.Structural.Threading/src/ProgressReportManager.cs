using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;

namespace Bentley.Structural.Threading
{
   /// <summary>
   /// Callback that receives the current percentage.  Returns false to request cancellation.
   /// </summary>
   public delegate bool ProgressReport(int percentage);

   /// <summary>
   /// A class that helps user to do asynchronous tasks and manage reporting of objectives
   /// completed.  Also can manage user cancellation requests and react upon them appropriately.
   /// Use a TaskFactory to create child tasks that call MakeProgress on this class instance.
   /// For efficiency reasons, the ProgressReport callback is only called on the gui thread,
   /// when a new percentage number is hit or more than a second has passed since the last report.
   /// </summary>
   public class ProgressReportManager
   {
      ProgressReport m_progressReport;

      readonly int m_guiThreadId;
      int m_finishedItemCount;
      readonly int m_totalItemCount;
      int m_lastReportedPercentage;
      Stopwatch m_timeSinceLastReport;

      bool m_userCancelled;

      public ProgressReportManager(ProgressReport progressReport, int totalItemCount, Thread guiThread)
      {
         if (guiThread == null)
         {
            throw new ArgumentNullException("guiThread cannot be null");
         }

         if (totalItemCount < 0)
         {
            throw new ArgumentOutOfRangeException("totalItemCount cannot be negative");
         }

         m_progressReport = progressReport;
         m_totalItemCount = totalItemCount;
         m_guiThreadId = guiThread.ManagedThreadId;
         m_finishedItemCount = 0;
         m_userCancelled = false;
         // Starts below any possible percentage so the first check on the gui thread always
         // reports, even at 0%.
         m_lastReportedPercentage = Int32.MinValue;

         m_timeSinceLastReport = new Stopwatch();
         m_timeSinceLastReport.Start();
      }

      public ProgressReportManager(ProgressReport progressReport, int totalItemCount) :
         this(progressReport, totalItemCount, Thread.CurrentThread)
      {
      }

      /// <summary>
      /// Current percentage completed.  If total item count is 0, percentage is 100 - i.e. all items
      /// are completed as there were no items
      /// </summary>
      public int CurrentPercentage
      {
         get
         {
            if (m_totalItemCount == 0)
            {
               return 100;
            }

            // Integer division truncates, e.g. 2 of 3 items gives 66; the multiply is done first,
            // so totals above about 21 million finished items overflow an int.
            return 100 * m_finishedItemCount / m_totalItemCount;
         }
      }

      /// <summary>
      /// Whether user cancel has been detected from progress.  The task in progress
      /// must decide whether to honor this cancel signal.
      /// </summary>
      public bool UserCancelled
      {
         get { return m_userCancelled; }
      }

      /// <summary>
      /// Call this method every time a high granularity progress has been made, e.g.
      /// a band has been completed.
      ///
      /// Will throw exception if task run cannot complete anymore.
      /// </summary>
      public void MakeProgress()
      {
         // Throwing before counting stops further work as soon as a cancel was seen.
         if (UserCancelled)
         {
            throw new OperationCanceledException();
         }

         // Interlocked because worker threads call this concurrently; the plain reads in
         // CurrentPercentage may see a slightly stale count.
         Interlocked.Increment(ref m_finishedItemCount);
         CheckProgress();

         // CheckProgress may have just set the cancel flag on the gui thread, so it is checked
         // again.
         if (UserCancelled)
         {
            throw new OperationCanceledException();
         }
      }

      /// <summary>
      /// Call this method to check progress and send progress feedback.
      /// Normally, you would not need this method to be called since calling
      /// MakeProgress will cause CheckProgress to be called.
      /// A good case to call this method is to call it inside a while loop - especially
      /// if there is only 1 item.  In such a case, MakeProgress will be called once, but
      /// CheckProgress can be called inside the while loop.
      /// </summary>
      public void CheckProgress()
      {
         // Only act on progress report in the gui thread.
         if (Thread.CurrentThread.ManagedThreadId != m_guiThreadId)
         {
            // Workers only count; the callback and the fields below are only touched on the gui
            // thread, which keeps them free of races.
            return;
         }

         int percentage = CurrentPercentage;
         bool percentageUp = percentage > m_lastReportedPercentage;
         // Forces a report at least once a second even without a new percentage, so a long single
         // item still lets the user cancel.
         bool timePassed = m_timeSinceLastReport.ElapsedMilliseconds > 1000;

         if (!percentageUp && !timePassed)
         {
            return;
         }

         if (m_progressReport == null)
         {
            return;
         }

         // A false return means the user asked to cancel; the flag stays set for the rest of this
         // instance's life.
         var keepRunning = m_progressReport(percentage);
         if (!keepRunning)
         {
            m_userCancelled = true;
         }

         m_timeSinceLastReport.Restart();
         m_lastReportedPercentage = percentage;
      }
   }
}
