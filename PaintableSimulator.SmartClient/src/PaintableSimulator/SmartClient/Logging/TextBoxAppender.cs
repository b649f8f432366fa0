using System;
using System.Windows.Forms;
using log4net.Appender;
using log4net.Core;

namespace PaintableSimulator.SmartClient.Logging
{
    /// <summary>
    /// log4net appender that writes each event into the text box set in OutputTextBox, the debug
    /// tab's log box; events logged before a box is set are dropped.
    /// </summary>
    public class TextBoxAppender : AppenderSkeleton
    {
        private static TextBox outputTextBox;

        public static TextBox OutputTextBox
        {
            get { return outputTextBox; }
            set { outputTextBox = value; }
        }

        protected override bool RequiresLayout
        {
            get { return true; }
        }

        /// <summary>
        /// Events from other threads, such as the simulator's, are handed to the box's own thread.
        /// </summary>
        protected override void Append(LoggingEvent loggingEvent)
        {
            TextBox box = outputTextBox;
            if (box == null || box.IsDisposed)
            {
                return;
            }
            string text = RenderLoggingEvent(loggingEvent);
            if (box.InvokeRequired)
            {
                box.BeginInvoke(new Action<string>(box.AppendText), text);
            }
            else
            {
                box.AppendText(text);
            }
        }
    }
}
