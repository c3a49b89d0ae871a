using System.ComponentModel;
using System.Threading;
using System.Runtime.CompilerServices;

namespace MailBackup.Presenter
{
    /// <summary>
    /// This class represents a background worker that can be safely aborted. 
    /// All you need to do is to inherit your own worker from this class.
    /// </summary>
    [DesignerCategory("")]
    public class AbortableBackgroundWorker : System.ComponentModel.BackgroundWorker
    {
        /// <summary>
        /// This is a thread in which the worker is running.
        /// </summary>
        private Thread workerThread;

        /// <summary>
        /// Runs the work on the current thread and remembers that thread, so that it can be aborted.
        /// An abort cancels the worker instead of propagating.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDoWork(System.ComponentModel.DoWorkEventArgs e)
        {
            // Make sure to remember the thread
            workerThread = Thread.CurrentThread;
            // ThreadAbortException is rethrown automatically at the end of a catch block.
            // Thread.ResetAbort stops that, so an Abort ends the work as a cancelled result
            // instead of an unhandled error.
            try
            {
                base.OnDoWork(e);
            }
            catch (ThreadAbortException)
            {
                // Set the flag in the event argument
                e.Cancel = true;
                // Reset the thread abort, so that it does not get propagated from the abortable background worker
                // to outer world and doesn't get re-thrown by the framework
                Thread.ResetAbort();
            }
            finally
            {
                // the work has ended: a later Abort must not reach the pool thread's next work
                workerThread = null;
            }
        }

        /// <summary>
        /// Abort the background worker.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Abort()
        {
            // This only has an effect while OnDoWork is running, because the field is set at its
            // start and cleared in its finally.
            if (workerThread != null)
            {
                workerThread.Abort();
                // Clearing the field makes a second Abort call do nothing.
                workerThread = null;
            }
        }
    }
}
