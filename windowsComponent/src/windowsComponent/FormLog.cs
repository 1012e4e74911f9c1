using System;
using System.Drawing;
using System.Windows.Forms;

namespace windowsComponent
{
    /// <summary>
    /// The log window: one line for each call of Log. Closing it by the user only hides it,
    /// so Program.Logging can show it again with all its lines.
    /// </summary>
    public class FormLog : Form
    {
        private readonly TextBox textLog = new TextBox
        {
            Name = "textLog",
            Multiline = true,
            ReadOnly = true,
            ScrollBars = ScrollBars.Vertical,
            Dock = DockStyle.Fill
        };

        public FormLog()
        {
            Text = "Log";
            ClientSize = new Size(400, 300);
            Controls.Add(textLog);
        }

        public void Log(string line)
        {
            textLog.AppendText(line + Environment.NewLine);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
