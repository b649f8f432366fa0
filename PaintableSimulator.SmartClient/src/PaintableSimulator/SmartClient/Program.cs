/*
 * Starts the Windows Forms client. It sets the thread culture, makes sure a Plugins folder exists
 * next to the executable, hooks the exception, exit and assembly-resolve handlers, and loads the
 * log4net settings from an embedded resource. When launched with "/remote", it runs a startup
 * wizard, registers a TCP channel and gets a remoting proxy before the main window opens. The
 * static fields hold state that the rest of the client shares. Remoting failures go to
 * HandleIrrecoverableRemotingException, which moves the work onto the window's thread and acts
 * only on the first failure.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Messaging;
using System.Security.Permissions;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

using PaintableSimulator.Engine;
using PaintableSimulator.ServerInterface;
using PaintableSimulator.SmartClient.Resources;

namespace PaintableSimulator.SmartClient
{
    /// <summary>
    /// The application entry point.
    /// </summary>
    internal static class Program
    {
        /*
         * Static members
         */ 
        
        // Client ID
        public static string ClientId = Engine.RandomNumberGenerator.GetRandomNumber.ToString("X");

        // Remoting
        public static bool EnableRemoting = false;
        public static IPAddress ServerIP = IPAddress.Parse("192.168.1.103");
        public static uint ServerPort = 8989;
        public static string ServerApplicationName = "PaintableSimulatorServer";
        /// <summary>
        /// Factory is set only in the "/remote" branch of Main and stays null otherwise.
        /// </summary>
        public static ServerInterfaceBase Factory;
        /// <summary>
        /// When this is non-null at exit, Application_ApplicationExit terminates it and then clears
        /// it.
        /// </summary>
        public static RemoteSimulator simulator;

        // Error handling
        private static bool handlingIrrecoverableError = false;

        // Logging
        internal static readonly log4net.ILog log = log4net.LogManager.GetLogger("GUI");
        /// <summary>
        /// Main assigns this before it hooks AssemblyResolve, so the resolver can rely on it being
        /// set.
        /// </summary>
        private static DirectoryInfo pluginsDirectory; 
        
        /*
         * Static methods
         */

        // Main
        [STAThread]
        static void Main(string[] args)
        {
            // Set culture information
            Thread.CurrentThread.CurrentCulture = CultureInfo.InstalledUICulture;
            // InstalledUICulture is the culture of the operating system installation, not the
            // user's own format settings.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.InstalledUICulture;

            // Set pugin directory
            FileInfo mainFile = new FileInfo(Assembly.GetExecutingAssembly().Location);
            DirectoryInfo mainDir = mainFile.Directory;
            // The resolver searches this folder for assemblies the runtime cannot find by itself.
            pluginsDirectory = new DirectoryInfo(mainDir.FullName + "\\Plugins");

            // Create pugin directory, if not exist
            if (!pluginsDirectory.Exists)
            {
                pluginsDirectory.Create();
            }
            
            // Set visual control styles
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Hook exception handlers
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException, true);
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            // Setup release logging configuration
            // Log4net setup (release configure)
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("PaintableSimulator.SmartClient.log4net.ReleaseLogConfig.xml");
            log4net.Config.XmlConfigurator.Configure(stream);
            
            // Start up wizard
            for (int i = 0; i < args.Length; ++i)
            {
                // The match is exact and case-sensitive, so "/Remote" does not enable remoting.
                if (args[i].Equals("/remote"))
                {
                    EnableRemoting = true;
                    StartupWizard wizard = new StartupWizard();
                    // Returning here ends the process before any main window runs.
                    if (wizard.ShowDialog() == DialogResult.Cancel)
                        return; // Stop starting up
                    // Port 0 lets the system pick a free local port; false turns off channel
                    // security.
                    ChannelServices.RegisterChannel(new TcpChannel(0), false);


                    string serverUrl = string.Format("tcp://{0}:{1}/{2}", 
                        ServerIP.ToString(),
                        ServerPort.ToString(),
                        ServerApplicationName);
                    try
                    {
                        // GetObject only builds a proxy, so a server that cannot be reached
                        // usually fails on the first remote call, not here.
                        Factory = (ServerInterfaceBase)Activator.GetObject(typeof(ServerInterfaceBase), serverUrl);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(UserMessages.RemotingConfigurationError);
                        if (log.IsErrorEnabled)
                            log.ErrorFormat(UserMessages.RemotingConfigurationErrorLog, ex);
                        return;
                    }
                    if (log.IsInfoEnabled)
                        log.Info(UserMessages.RemotingConfigurationSuccess);
                }
            }
            // Start main application
            Application.Run(new SimulatorClient());
        }
        
        /*
         * Error handling facilities
         */
        
        // Handling of remoting exception
        public static void HandleIrrecoverableRemotingException(Exception ex)
        {
            // The dialog, the restart and the exit run on the window's thread: the window waits
            // for the simulation worker as it closes, so the worker hands the failure over.
            Form window = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            // On the worker thread InvokeRequired is true. BeginInvoke queues the call and returns
            // without waiting, so the worker can finish while the window waits for it.
            if (window != null && window.InvokeRequired)
            {
                window.BeginInvoke(new Action<Exception>(HandleIrrecoverableRemotingException), ex);
                return;
            }
            // The flag is never reset, so only the first failure logs and shows the dialog; later
            // calls return here.
            if (handlingIrrecoverableError)
                return;
            
            handlingIrrecoverableError = true;
            if (log.IsFatalEnabled)
                log.FatalFormat(UserMessages.FatalRemotingError, ex.ToString());
            DialogResult res = MessageBox.Show(UserMessages.FatalRemotingMessage, "", MessageBoxButtons.YesNo);
            if (res == DialogResult.Yes)
            {
                // Any exception these shutdown calls throw is discarded by the empty catch below.
                try
                {
                    Application.ExitThread();
                    AppDomain.Unload(AppDomain.CurrentDomain);
                    Application.DoEvents();
                    Thread.CurrentThread.Abort();
                    Application.Exit();
                }
                catch 
                { 
                    // Nothing to do, simply discard any handling
                }
            }
            else
            {
                Application.Restart();
            }
        }

        // Seeking the assembly from plugin directory
        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // The DLL list is read again on every resolve request, so files added while the client
            // runs are found too.
            FileInfo[] assemblyFileArray = pluginsDirectory.GetFiles("*.dll");

            if (log.IsInfoEnabled)
                log.InfoFormat(UserMessages.AssemblySearching, args.Name);

            // Search assembly in plugin directory; a file that cannot be read is skipped
            for (int i = 0; i < assemblyFileArray.Length; ++i)
            {
                try
                {
                    if (Assembly.ReflectionOnlyLoadFrom(assemblyFileArray[i].FullName).FullName == args.Name)
                    {
                        return Assembly.LoadFile(assemblyFileArray[i].FullName);
                    }
                }
                catch (Exception ex)
                {
                    if (log.IsErrorEnabled)
                        log.ErrorFormat(UserMessages.AssemblyLoadingFailed, ex);
                }
            }
            

            // If no assembly exists, null will be returned
            if (log.IsWarnEnabled)
                log.Warn(UserMessages.AssemblyNotFound);
            // Returning null makes the runtime report its usual load failure for the requested
            // assembly.
            return null;
        }
        

        // Handling all unhandled exceptions
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // This handler only logs; it cannot keep the process from terminating.
            if (log.IsErrorEnabled)
                log.ErrorFormat(UserMessages.UnhandledDomainException, (Exception)e.ExceptionObject);
        }

        // Handling all unhandled thread exceptions
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {

            // The exception is logged and then swallowed, so the window keeps running after it.
            if (log.IsErrorEnabled)
                log.ErrorFormat(UserMessages.UnhandledThreadException, e.Exception);
        }

        // Terminating the simulator when exiting this client
        private static void Application_ApplicationExit(object sender, EventArgs e)
        {
            if (simulator != null)
            {
                try
                {
                    // After Terminate, pending messages are pumped and the thread sleeps one
                    // second before the exit goes on. A remoting or socket failure goes to the
                    // shared handler, and finally clears the field in either case.
                    simulator.Terminate();
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(1000);
                }
                catch (RemotingException remEx)
                {
                    HandleIrrecoverableRemotingException(remEx);
                }
                catch (SocketException remEx)
                {
                    HandleIrrecoverableRemotingException(remEx);
                }
                finally
                {
                    simulator = null;
                }
            }
        }
    }
}
