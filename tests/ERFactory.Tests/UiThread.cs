using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ERFactory.Tests
{
    /// <summary>
    /// One message-loop thread that owns the program's forms, as Application.Run's thread does in
    /// the program; test code runs on it through Run. A call that does not come back in time (a
    /// modal dialog waiting for a click, say) fails the test instead of hanging the run.
    /// </summary>
    public static class UiThread
    {
        private static readonly Control _marshal;

        static UiThread()
        {
            Control marshal = null;
            var ready = new ManualResetEvent(false);
            // An exception in a handler (the form's Load, say) reaches the test instead of
            // opening the unhandled-exception dialog.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
            var thread = new Thread(() =>
            {
                marshal = new Control();
                marshal.CreateControl();
                IntPtr handle = marshal.Handle;
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            _marshal = marshal;
            // At the end of the run the windows are disposed on their own thread and its loop ends,
            // so that the domain's unload finds no window to finalize (reaching X from another thread).
            AppDomain.CurrentDomain.DomainUnload += delegate
            {
                try
                {
                    Run(() =>
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
                        Application.ExitThread();
                    }, 20);
                }
                catch (Exception)
                {
                    // A window that won't close leaves the rest to the unload.
                }
            };
        }

        public static void Run(Action action, int seconds = 120)
        {
            Exception error = null;
            IAsyncResult call = _marshal.BeginInvoke((MethodInvoker)(() =>
            {
                try { action(); }
                catch (Exception e) { error = e; }
            }));
            if (!call.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(seconds)))
                throw new TimeoutException("The UI thread did not come back (a modal dialog open?)");
            if (error != null)
                throw new Exception("On the UI thread: " + error.Message, error);
        }

        /// <summary>Lets the message loop handle what is queued (Load, layout, timers).</summary>
        public static void Pump()
        {
            for (int i = 0; i < 20; i++) Application.DoEvents();
        }
    }
}
