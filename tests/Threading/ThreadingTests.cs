/*
 * Exercises the long-running task scheduler and the progress manager. The scheduler test counts
 * how many tasks run at once and checks results and peak concurrency. The progress tests show that
 * work counted on a worker thread is reported only when the GUI thread checks. A callback
 * returning false cancels, and the constructor rejects bad totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Bentley.Structural.Threading;
using Xunit;

namespace Tests.Threading
{
  public class ThreadingTests
  {
    [Fact]
    public void SchedulerRunsEveryTaskWithinTheProcessorCount()
    {
      int running = 0, peak = 0;
      // Three times as many tasks as processors, each sleeping 20 ms, so the scheduler's limit on
      // concurrent tasks is actually reached.
      Task<int>[] tasks = Enumerable.Range(0, 3 * Environment.ProcessorCount).Select(i =>
        LongRunningTaskScheduler.FactorySingleton.StartNew(() =>
        {
          int now = Interlocked.Increment(ref running);
          // The lock keeps the read-compare-write of peak from losing an update between tasks.
          lock (tasks_lock) peak = Math.Max(peak, now);
          Thread.Sleep(20);
          Interlocked.Decrement(ref running);
          return i * i;
        })).ToArray();
      Task.WaitAll(tasks);
      // Results must come back in task order, squares of 0, 1, 2, and so on.
      Assert.Equal(Enumerable.Range(0, tasks.Length).Select(i => i * i), tasks.Select(t => t.Result));
      Assert.InRange(peak, 1, Environment.ProcessorCount);
    }
    private static readonly object tasks_lock = new object();

    [Fact]
    public void ProgressIsReportedOnTheGuiThreadAndFalseCancels()
    {
      var reported = new List<int>();
      // With a total of 4, each MakeProgress adds 25 percent. The callback returns false from 50
      // on, which means cancel.
      var manager = new ProgressReportManager(p => { reported.Add(p); return p < 50; }, 4);
      manager.MakeProgress();
      // progress counted on a worker thread is reported only when the gui thread checks
      Task.Run(() => manager.MakeProgress()).Wait();
      Assert.Equal(new[] { 25 }, reported);
      // The check reports the worker's step as 50. The callback returns false for it, which sets
      // UserCancelled, so the next step throws.
      manager.CheckProgress();
      Assert.Equal(new[] { 25, 50 }, reported);
      Assert.True(manager.UserCancelled);
      Assert.Throws<OperationCanceledException>(() => manager.MakeProgress());
    }

    [Fact]
    public void ManagerRefusesANegativeTotalOrNoGuiThread()
    {
      Assert.Throws<ArgumentOutOfRangeException>(() => new ProgressReportManager(p => true, -1));
      Assert.Throws<ArgumentNullException>(() => new ProgressReportManager(p => true, 1, null));
      // A total of 0 counts as already complete.
      Assert.Equal(100, new ProgressReportManager(p => true, 0).CurrentPercentage);
    }
  }
}
