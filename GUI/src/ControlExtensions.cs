namespace GUI
{
    using System.Windows.Forms;

    /// <summary>
    /// Class ControlExtensions.
    /// </summary>
    internal static class ControlExtensions
    {
        /// <summary>
        /// Special control invoke  for UI threads (Call Control function from GUI thread).
        /// </summary>
        /// <param name="control">Control on which we will call function.</param>
        /// <param name="code">Code that we would like to call.</param>
        public static void UIThread(this Control control, System.Action code)
        {
            // A control whose handle is not made yet (on a tab page not shown) is reached
            // through its form, as .NET does; Mono would otherwise run the code on the caller's
            // thread. A control whose window is gone runs the code in place, as on .NET.
            Form form = control.IsHandleCreated ? null : control.FindForm();
            if (form != null && form.IsHandleCreated)
                control = form;
            if (control.InvokeRequired && control.IsHandleCreated)
            {
                // BeginInvoke queues the code and returns at once, so the caller may continue
                // before it runs and never sees its exceptions.
                control.BeginInvoke(code);
                return;
            }

            // Already on the UI thread, so the code runs synchronously in place.
            code.Invoke();
        }

        /// <summary>
        /// Special control invoke for UI threads  (Call Control function from GUI thread).
        /// </summary>
        /// <param name="control">Control on which we will call function.</param>
        /// <param name="code">Code that we would like to call.</param>
        public static void UIThreadInvoke(this Control control, System.Action code)
        {
            if (control.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the code and rethrows its exceptions
                // on this thread.
                control.Invoke(code);
                return;
            }

            code.Invoke();
        }
    }
}
