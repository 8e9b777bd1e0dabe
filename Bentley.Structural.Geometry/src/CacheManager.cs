/*
 * Hands geometric objects to background worker threads that call BuildCaches on them. ManageCaches
 * puts each object on a shared concurrent queue and signals an auto-reset event; each worker
 * dequeues and builds until the queue is empty, then waits on that event. The static constructor
 * sets the core count to one, so s_cachingInUse stays false and no queue, event or threads are
 * created. ManageCaches then returns at once. The Debug_ helpers are marked Conditional("DEBUG"),
 * so calls to them are dropped from other builds.
 */
using Bentley.GeometryNET;
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Diagnostics;

namespace Bentley.Structural.Geometry
{
    internal static class CacheManager
    {
        #region *** Fields

        /// <summary>
        /// Set once by the static constructor; while it is false the queue, event and thread fields
        /// stay null and must not be used.
        /// </summary>
        private static bool s_cachingInUse;
        private static Thread[] s_threads;

        /// <summary>
        /// An AutoResetEvent releases one waiting worker per Set. A Set with no waiter stays
        /// signaled, so a worker that found the queue empty just before an enqueue still wakes on
        /// its next WaitOne.
        /// </summary>
        private static AutoResetEvent s_backgroundThreadWaker;
        private static ConcurrentQueue<Geometric> s_geometricQueue;
        private static volatile int s_backgroundThreadCount;

        #region ***** Debug queue counts and statistics.

        [Conditional("DEBUG")]
        private static void Debug_BackThreadHit()
        {
            Interlocked.Increment(ref s_debugBackThreadHitCount);
        }

        [Conditional("DEBUG")]
        private static void Debug_BackThreadMiss()
        {
            Interlocked.Increment(ref s_debugBackThreadMissCount);
        }

        [Conditional("DEBUG")]
        private static void Debug_BackThreadWait()
        {
            Interlocked.Increment(ref s_debugBackThreadWaitCount);
        }

        [Conditional("DEBUG")]
        private static void Debug_BackThreadSleep()
        {
            Interlocked.Increment(ref s_debugBackThreadSleepCount);
        }

        [Conditional("DEBUG")]
        private static void Debug_BackThreadTooMuchWork()
        {
            Interlocked.Increment(ref s_debugBackThreadTooMuchWorkCount);
        }

        [Conditional("DEBUG")]
        private static void Debug_Enqueue()
        {
            // A new maximum is stored only if the stored maximum still equals the value read, so a
            // smaller count can never overwrite a larger one written meanwhile.
            long count = Interlocked.Increment(ref s_debugQueueCount);
            long max = s_debugMaxQueueCount;
            if (count > max)
            {
                Interlocked.CompareExchange(ref s_debugMaxQueueCount, count, max);
            }
        }

        [Conditional("DEBUG")]
        private static void Debug_Dequeue()
        {
            Interlocked.Decrement(ref s_debugQueueCount);
        }

        private static long s_debugBackThreadHitCount;
        private static long s_debugBackThreadMissCount;
        private static long s_debugBackThreadWaitCount;
        private static long s_debugBackThreadSleepCount;
        private static long s_debugBackThreadTooMuchWorkCount;

        private static long s_debugQueueCount;
        private static long s_debugMaxQueueCount;

        #endregion

        #endregion

        #region *** Constructors

        static CacheManager()
        {
            int coreCount = Environment.ProcessorCount;

            // Background cache calculations are disabled; caches are built at time of use.
            coreCount = 1;

            // With one core or fewer, every field except s_cachingInUse is left unset.
            if (coreCount <= 1)
            {
                s_cachingInUse = false;
                return;
            }

            s_cachingInUse = true;

            s_geometricQueue = new ConcurrentQueue<Geometric>();
            s_backgroundThreadWaker = new AutoResetEvent(false);
            // One worker per core beyond the first: eight cores would give seven workers.
            s_backgroundThreadCount = coreCount - 1;
            s_threads = new Thread[s_backgroundThreadCount];

            for (int threadIndex = 0; threadIndex < s_backgroundThreadCount; threadIndex++)
            {
                Thread thread = new Thread(new ParameterizedThreadStart(BackgroundWork));
                thread.Name = "CacheManagerWorker";
                thread.Priority = ThreadPriority.Normal;
                // Background threads do not keep the process alive, which matters because each
                // worker loops forever.
                thread.IsBackground = true;
                s_threads[threadIndex] = thread;
            }

            // All threads are created before any of them starts, and each receives its index as
            // the start parameter.
            for (int threadIndex = 0; threadIndex < s_backgroundThreadCount; threadIndex++)
            {
                s_threads[threadIndex].Start(threadIndex);
            }
        }

        #endregion

        #region *** Public static methods

        public static void ManageCaches(Geometric geometric)
        {
            if (!s_cachingInUse)
            {
                return;
            }

            s_geometricQueue.Enqueue(geometric);
            WakeBackgroundThreadIfNecessary();
        }

        #endregion

        #region *** Private static methods

        private static void WakeBackgroundThreadIfNecessary()
        {
            s_backgroundThreadWaker.Set();
        }

        private static void BackgroundWork(object parameter)
        {
            // ReSharper disable once InconsistentNaming
            int LIMIT = (int)parameter;
            int consecutiveHits = 0;
            int consecutiveMisses = 0;

            while (true)
            {
                if (s_geometricQueue.TryDequeue(out Geometric geometric))
                {
                    geometric.BuildCaches();
                    consecutiveHits++;
                    consecutiveMisses = 0;
                }
                else
                {
                    Thread.Yield();
                    consecutiveHits = 0;
                    consecutiveMisses++;
                    // Blocks until the next Set; the loop has no exit.
                    s_backgroundThreadWaker.WaitOne();
                }
            }
        }

        #endregion

    }

}
