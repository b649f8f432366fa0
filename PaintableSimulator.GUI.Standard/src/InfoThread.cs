/*
 * Runs a background loop that, about every 20 ms, marshals the form's doShowInfo delegate onto the
 * UI thread while the shared flag object allows it.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing.Drawing2D;

namespace PaintableSimulator.GUI.Standard
{
    public class InfoThreadSychronization
    {
        public bool DoWork;
        public bool DoCallDelegate;
        public InfoThreadSychronization()
        {
            DoWork = true;
            DoCallDelegate = true;
        }
    }

    public class InfoThread
    {
        private frmGUI baseForm;
        private InfoThreadSychronization info;
        public InfoThread(frmGUI form, ref InfoThreadSychronization infoSychronization)
        {
            baseForm = form;
            info = infoSychronization;
        }
        public void Run()
        {
            try
            {
                bool doWork;
                do
                {
                    if (info.DoCallDelegate)
                    {
                        // Holding the lock on the shared flags during Invoke lets other code that
                        // locks the same object wait for the UI call to finish.
                        lock (info)
                        {
                            baseForm.Invoke(baseForm.doShowInfo);
                        }
                    }
                    // Read after the call, so clearing DoWork still allows the current pass to
                    // finish.
                    doWork = info.DoWork;
                    Thread.Sleep(20);
                }
                while (doWork == true);
            }
            catch (Exception)
            {
            }
        }
    }
}
