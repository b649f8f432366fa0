using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PaintableSimulator.Tests
{
    /// <summary>
    /// The windows' tests share one collection, so only one window is open at a time.
    /// </summary>
    [CollectionDefinition("Windows", DisableParallelization = true)]
    public class WindowsCollection
    {
    }

    /// <summary>
    /// A real window of one of the programs, shown on a thread of its own and driven through its
    /// own controls: PerformClick on menu items and buttons, mouse events raised on a control.
    /// </summary>
    class Window : IDisposable
    {
        public readonly Form Form;

        public Window(Form form)
        {
            Form = form;
            Form.Show();
            Pump(300);
        }

        private static readonly BlockingCollection<Action> tests = new BlockingCollection<Action>();

        /// <summary>
        /// The one user interface thread of all the windows, a single-threaded apartment as in the
        /// programs' Main; Mono's WinForms hands the work of background workers to the first such
        /// thread only.
        /// </summary>
        private static readonly Thread userInterface = StartUserInterface();

        private static Thread StartUserInterface()
        {
            Thread thread = new Thread(delegate ()
            {
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                foreach (Action test in tests.GetConsumingEnumerable())
                {
                    test();
                    // The standard GUI works in Croatian.
                    Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = culture;
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return thread;
        }

        /// <summary>
        /// Runs a test on the user interface thread and waits for it.
        /// </summary>
        public static void Run(Action test)
        {
            Exception failure = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                tests.Add(delegate
                {
                    try
                    {
                        test();
                    }
                    catch (Exception e)
                    {
                        failure = e;
                    }
                    done.Set();
                });
                done.WaitOne();
            }
            if (failure != null)
            {
                throw new TargetInvocationException(failure.Message, failure);
            }
        }

        /// <summary>
        /// Lets the window handle its messages and timers for a while.
        /// </summary>
        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            while (DateTime.Now < end);
        }

        /// <summary>
        /// Pumps until the condition holds, for at most ten seconds or the seconds given.
        /// </summary>
        public static bool Until(Func<bool> condition, int seconds = 10)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
            {
                Pump(20);
            }
            return condition();
        }

        public T Get<T>(string field)
        {
            return (T)Form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        public void Set(string field, object value)
        {
            Form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Form, value);
        }

        public object Call(string method, params object[] arguments)
        {
            return Form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Form, arguments);
        }

        /// <summary>
        /// Clicks a menu item, tool strip button or button of the window.
        /// </summary>
        public void Click(string control)
        {
            object clicked = Form.GetType().GetField(control, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
            if (clicked is ToolStripItem)
            {
                ((ToolStripItem)clicked).PerformClick();
            }
            else
            {
                ((Button)clicked).PerformClick();
            }
            Pump(50);
        }

        /// <summary>
        /// Raises a mouse event (MouseDown, MouseUp, MouseMove, MouseClick) on a control.
        /// </summary>
        public static void Mouse(Control control, string mouseEvent, Point at, MouseButtons button = MouseButtons.Left)
        {
            typeof(Control).GetMethod("On" + mouseEvent, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(button, 1, at.X, at.Y, 0) });
            Pump(30);
        }

        /// <summary>
        /// Answers the next modal dialog of the type that opens, as a user would.
        /// </summary>
        public static void Answer<TDialog>(Action<TDialog> answer) where TDialog : Form
        {
            Answer(dialog => dialog is TDialog, dialog => answer((TDialog)dialog));
        }

        /// <summary>
        /// Answers the next message box that opens with the given button.
        /// </summary>
        public static void AnswerMessage(DialogResult button)
        {
            Answer(dialog => dialog.GetType().Name == "MessageBoxForm", dialog => dialog.DialogResult = button);
        }

        public static void Answer(Func<Form, bool> which, Action<Form> answer)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => which(form) && form.Visible);
                if (dialog != null)
                {
                    timer.Stop();
                    answer(dialog);
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            Form.Close();
            Pump(100);
        }
    }
}
