/*
 * Starts the message loop on Form2 and keeps that form in runningForm. Logging shows one shared
 * FormLog and appends the given object's text to it.
 */
using System;
using System.Windows.Forms;

namespace windowsComponent
{
    static class Program
    {
        public static Form runningForm;
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            runningForm = new Form2();
            Application.Run(runningForm);
        }

        private static FormLog _formlog =null;

        private static readonly object padlock = new object();
        /// <summary>
        /// Creates the log form under padlock on first use and returns the same one afterwards.
        /// </summary>
        private static FormLog getLogInstance()
        {
            lock (padlock)
            {

                if (_formlog == null)
                {
                    _formlog = new FormLog();
                }
                return _formlog;
            }
        }

        public static void Logging(Object o) {
            // A null object is logged as an empty string.
            String log = o == null?"":o.ToString();
            // Show runs on every call, so the log window reappears before each entry is added.
            getLogInstance().Show();
            getLogInstance().Log(log);
        }
    }
}
