using System;
using System.Drawing;
using System.Windows.Forms;

namespace windowsComponent
{
    /// <summary>
    /// The log window: one line for each call of Log.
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
    }
}
