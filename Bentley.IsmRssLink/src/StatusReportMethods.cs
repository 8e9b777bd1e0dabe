/*
 * Extension methods that build error, warning and progress messages and send them to a
 * TaskReporter. Every message goes through Report, which does nothing when the reporter is null.
 * Integer ids are converted to strings and tagged as RssId, and ISM objects contribute their
 * ShortId tagged as IsmId. Progress increments and cancellation checks also accept a null
 * reporter, which then reports that no cancellation is pending.
 */
using Bentley.Structural.Ism.Api_3_0;

using static Bentley.IsmRssLink.LogMessage;

namespace Bentley.IsmRssLink
{
    static class StatusReportMethods
    {
        /// <summary>
        /// Single sink for all message overloads below. Because these are extension methods, a null
        /// reporter reaches this check and the message is dropped.
        /// </summary>
        public static void Report(this TaskReporter task, LogMessage logMessage)
        {
            if (task == null)
            {
                return;
            }

            task.ReportState(logMessage);
        }

        /// <summary>
        /// Overloads taking descOrig pass both descriptions to the message. The other overloads
        /// pass only desc.
        /// </summary>
        public static void ReportError(this TaskReporter task, string desc, string descOrig, string id, IdType idType)
        {
            task.Report(new LogMessageError(desc, descOrig, id, idType));
        }

        public static void ReportError(this TaskReporter task, string desc, string descOrig, IIsmObject ismObj)
        {
            task.Report(new LogMessageError(desc, descOrig, ismObj.ShortId, IdType.IsmId));
        }

        public static void ReportError(this TaskReporter task, string desc, string id, IdType idType)
        {
            task.Report(new LogMessageError(desc, id, idType));
        }

        /// <summary>
        /// Integer ids are always treated as RSS ids and turned into strings before they are
        /// stored.
        /// </summary>
        public static void ReportError(this TaskReporter task, string desc, int id)
        {
            task.Report(new LogMessageError(desc, id.ToString(), IdType.RssId));
        }

        public static void ReportError(this TaskReporter task, string desc, IIsmObject ismObj)
        {
            task.Report(new LogMessageError(desc, ismObj.ShortId, IdType.IsmId));
        }

        public static void ReportWarning(this TaskReporter task, string desc, string descOrig, string id, IdType idType)
        {
            task.Report(new LogMessageWarning(desc, descOrig, id, idType));
        }

        public static void ReportWarning(this TaskReporter task, string desc, string descOrig, IIsmObject ismObj)
        {
            task.Report(new LogMessageWarning(desc, descOrig, ismObj.ShortId, IdType.IsmId));
        }

        public static void ReportWarning(this TaskReporter task, string desc, string id, IdType idType)
        {
            task.Report(new LogMessageWarning(desc, id, idType));
        }

        public static void ReportWarning(this TaskReporter task, string desc, int id)
        {
            task.Report(new LogMessageWarning(desc, id.ToString(), IdType.RssId));
        }

        public static void ReportWarning(this TaskReporter task, string desc, IIsmObject ismObj)
        {
            task.Report(new LogMessageWarning(desc, ismObj.ShortId, IdType.IsmId));
        }

        /// <summary>
        /// Progress text goes through the same null-tolerant Report path as log messages.
        /// </summary>
        public static void ReportProgressBarMsg(this TaskReporter task, string desc)
        {
            task.Report(new ProgressBarMessage(desc));
        }

        public static void IncrementProgress(this TaskReporter task)
        {
            if (task == null)
            {
                return;
            }

            task.ReportProgressIncrement();
        }

        /// <summary>
        /// With no reporter, work is never considered cancelled, so callers keep running.
        /// </summary>
        public static bool IsCancelled(this TaskReporter task)
        {
            if (task == null)
            {
                return false;
            }

            return task.CancellationPending;
        }

    }

}
