using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;

namespace Bentley.Structural.Threading
{
   /// <summary>
   /// A TaskScheduler class for running a high volume of long running tasks.
   ///
   /// Instances of this class are warranted when you need to schedule a lot
   /// of tasks that take a long time to run.  Without this scheduler,
   /// the default behavior of a .NET application is to run N tasks at once,
   /// a task-thread-pool that usually is set to # of CPU cores in the user system.
   /// However, only 1 task can run concurrently in a single thread normally.
   ///
   /// When many long running tasks are placed on the default ThreadPool, it is kept
   /// busy with those tasks, and any other user work will come to a standstill since
   /// there will be no threads free.  Under this situation, LongRunningTaskScheduler
   /// will allow other user tasks to run because it sets a max concurrency, M, instead
   /// of running N tasks at once.
   ///
   /// Usage:
   /// 1. Keep a singleton of this class (or a group of singletons depending on 
   /// different scenarios) in your component.
   /// 2. Run all tasks by setting your TaskFactory to use this singleton.
   ///
   /// Following is equivalent:
   /// new TaskFactory(LongRunningTaskScheduler.Singleton).StartNew(() => foo());
   /// LongRunningTaskScheduler.FactorySingleton.StartNew(() => foo());
   /// </summary>
   public class LongRunningTaskScheduler : TaskScheduler
   {
      static readonly TaskScheduler s_singleton;
      static readonly TaskFactory s_factorySingleton;

      readonly int m_maxThreadCount;
      readonly object m_lock;
      readonly LinkedList<Task> m_taskList;
      int m_threadsDispatched;
      ThreadLocal<bool> m_inRunningThread;

      static LongRunningTaskScheduler()
      {
         s_singleton = new LongRunningTaskScheduler();
         s_factorySingleton = new TaskFactory(s_singleton);
      }

      LongRunningTaskScheduler()
      {
         m_maxThreadCount = Environment.ProcessorCount;
         m_taskList = new LinkedList<Task>();
         m_lock = new Object();
         m_threadsDispatched = 0;
         m_inRunningThread = new ThreadLocal<bool>(() => { return false; });
      }

      /// <summary>
      /// Singleton instance of this class.
      /// </summary>
      public static TaskScheduler Singleton
      {
         get { return s_singleton; }
      }

      /// <summary>
      /// Singleton instance of the TaskFactory that uses this class.
      /// This singleton instance is same as:
      /// TaskFactory taskFactory = new TaskFactory(LongRunningTaskScheduler.Singleton);
      /// </summary>
      public static TaskFactory FactorySingleton
      {
         get { return s_factorySingleton; }
      }

      /// <summary>
      /// A long running thread that will end when everything has been executed.
      /// Will execute all tasks scheduled to this scheduler.
      /// </summary>
      /// <param name="state"></param>
      void RunThread(Object state)
      {
         try
         {
            m_inRunningThread.Value = true;

            while (true)
            {
               Task task;
               lock (m_lock)
               {
                  // Each dispatched thread drains the shared queue until it is empty and only then
                  // gives back its slot, so at most m_maxThreadCount pool threads ever run tasks
                  // from this scheduler at once.
                  if (m_taskList.Count == 0)
                  {
                     // Decrementing under the same lock QueueTask holds means a task queued after
                     // this check sees the freed slot and dispatches a new thread, so no task is
                     // left stranded.
                     m_threadsDispatched--;
                     break;
                  }

                  task = m_taskList.First.Value;
                  m_taskList.RemoveFirst();
               }

               // Runs outside the lock so other threads can queue, dequeue or pick up work while
               // this task runs.
               TryExecuteTask(task);
            }
         }
         finally
         {
            // Pool threads are reused for unrelated work, so the flag must be cleared or later
            // inline requests on that thread would run here.
            m_inRunningThread.Value = false;
         }
      }

      /// <summary>
      /// Maximum amount of thread concurrency for all tasks to share.
      /// </summary>
      public override Int32 MaximumConcurrencyLevel
      {
         get
         {
            return m_maxThreadCount;
         }
      }

      /// <summary>
      /// Implement getListOfScheduledTasks from abstract base class.
      /// </summary>
      /// <returns></returns>
      protected override IEnumerable<Task> GetScheduledTasks()
      {
         bool lockTaken = false;

         try
         {
            // TryEnter does not wait; the base class contract lets this method throw
            // NotSupportedException when the list cannot be produced.
            Monitor.TryEnter(m_lock, ref lockTaken);
            if (lockTaken)
            {
               // Returns a copy so callers can enumerate after the lock is released.
               return m_taskList.ToArray();
            }

            throw new NotSupportedException("Not able to get lock");
         }
         finally
         {
            if (lockTaken)
            {
               Monitor.Exit(m_lock);
            }
         }
      }

      /// <summary>
      /// Implement queueTask from abstract base class.
      /// </summary>
      /// <param name="task"></param>
      protected override void QueueTask(Task task)
      {
         lock (m_lock)
         {
            // We are holding the lock whenever we check m_threadsDispatched - nobody could
            // have changed it out from under us.

            // Add this task to the list of things that need processing and, if we haven't
            // dispatched the maximum number of threads, fire off a thread to process it.
            m_taskList.AddLast(task);

            // Example: with 8 cores and 8 threads already dispatched, a ninth task is only queued
            // and one of the running threads picks it up.
            if (m_threadsDispatched < m_maxThreadCount)
            {
               // The dispatched thread needs the lock before it can touch m_threadsDispatched,
               // so incrementing it right after queueing the work item is safe while we hold it.
               ThreadPool.UnsafeQueueUserWorkItem(RunThread, null);
               m_threadsDispatched++;
            }
         }
      }

      /// <summary>
      /// Implement tryDequeue from abstract base class.
      /// </summary>
      /// <param name="task"></param>
      /// <returns></returns>
      protected override Boolean TryDequeue(Task task)
      {
         lock (m_lock)
         {
            return m_taskList.Remove(task);
         }
      }

      /// <summary>
      /// Implement tryExecuteTaskInline from abstract base class.
      /// </summary>
      /// <param name="task"></param>
      /// <param name="taskWasPreviouslyQueued"></param>
      /// <returns></returns>
      protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
      {
         // Only run inline on one of this scheduler's threads.
         if (!m_inRunningThread.Value)
            return false;

         // Removes the task from the queue so a dispatched thread does not also try to run it;
         // TryExecuteTask still runs it at most once either way.
         if (taskWasPreviouslyQueued)
            TryDequeue(task);

         return TryExecuteTask(task);
      }
   }
}
