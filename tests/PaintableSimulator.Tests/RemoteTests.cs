using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Windows.Forms;
using PaintableSimulator.Engine;
using PaintableSimulator.Engine.PaintableComputers;
using PaintableSimulator.ServerInterface;
using PaintableSimulator.SmartClient;
using Xunit;

namespace PaintableSimulator.Tests
{
    /// <summary>
    /// The simulation server program, run in a process of its own on a free loopback port; in an
    /// application domain of this process, remoting would bypass the server's TCP channel.
    /// </summary>
    sealed class Server : IDisposable
    {
        public readonly int Port = FreePort();
        private readonly Process process;

        public Server()
        {
            process = Process.Start(new ProcessStartInfo(Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location), "PaintableSimulatorServer.exe"), Port.ToString()) { UseShellExecute = false });
            Assert.True(Wall.Until(delegate
            {
                try
                {
                    new TcpClient("127.0.0.1", Port).Close();
                    return true;
                }
                catch (SocketException)
                {
                    return false;
                }
            }));
        }

        /// <summary>
        /// The server's simulator factory, reached over a "tcp" channel such as the SmartClient's
        /// Main registers; the remote tests drop theirs as they end.
        /// </summary>
        public ServerInterfaceBase Factory()
        {
            if (ChannelServices.GetChannel("tcp") == null)
            {
                ChannelServices.RegisterChannel(new TcpChannel(0), false);
            }
            return (ServerInterfaceBase)Activator.GetObject(typeof(ServerInterfaceBase), "tcp://127.0.0.1:" + Port + "/PaintableSimulatorServer");
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }

    /// <summary>
    /// Remote mode: the server program and the SmartClient started with /remote against it.
    /// </summary>
    [Collection("Windows")]
    public class RemoteTests
    {
        static readonly Type Program = typeof(SimulatorClient).Assembly.GetType("PaintableSimulator.SmartClient.Program");

        static RemoteSimulator Simulator
        {
            get { return (RemoteSimulator)Program.GetField("simulator").GetValue(null); }
        }

        /// <summary>
        /// Starts the SmartClient with /remote, answers its wizard with this machine and the port,
        /// and runs the test in its window; the test ends by closing the window.
        /// </summary>
        static void RemoteClient(int port, Action<Window> test)
        {
            Window.Answer<StartupWizard>(wizard =>
            {
                SmartClientTests.WizardButton(wizard, "next").PerformClick();
                wizard.Controls.Find("Server address:", true)[0].Text = "127.0.0.1";
                wizard.Controls.Find("Port:", true)[0].Text = port.ToString();
                wizard.Controls.Find("Application name:", true)[0].Text = "PaintableSimulatorServer";
                SmartClientTests.WizardButton(wizard, "next").PerformClick();
            });
            Exception failure = null;
            Window.Answer<SimulatorClient>(client =>
            {
                try
                {
                    test(new Window(client));
                }
                catch (Exception e)
                {
                    failure = e;
                }
                client.Close();
            });
            DropClientChannel();
            try
            {
                Program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new[] { "/remote" } });
            }
            finally
            {
                Program.GetField("EnableRemoting").SetValue(null, false);
                DropClientChannel();
            }
            if (failure != null)
            {
                throw new TargetInvocationException(failure.Message, failure);
            }
        }

        /// <summary>
        /// Runs the test in a /remote SmartClient window against a server program of its own.
        /// </summary>
        static void OnServer(Action<Window> test)
        {
            Window.Run(delegate
            {
                using (Server server = new Server())
                {
                    RemoteClient(server.Port, test);
                }
            });
        }

        /// <summary>
        /// Main registers the "tcp" channel of the client once per process, as the program runs once.
        /// </summary>
        static void DropClientChannel()
        {
            IChannel channel = ChannelServices.GetChannel("tcp");
            if (channel != null)
            {
                ChannelServices.UnregisterChannel(channel);
            }
        }

        /// <summary>
        /// New simulation, 60 computers with the tests' settings in the grid, then Initialize.
        /// </summary>
        static void Initialize(Window window)
        {
            window.Click("newSimulation");
            EngineSettings settings = (EngineSettings)window.Get<PropertyGrid>("simulatorProperties").SelectedObject;
            settings.MaximumComputerCount = 60;
            Wall.Configure(settings);
            window.Click("initializeSimulation");
        }

        /// <summary>
        /// Clicks a computer on the display, at 100% zoom.
        /// </summary>
        static void ClickComputer(Window window, int computer)
        {
            Point at = SmartClientTests.OnDisplay(window, Simulator.ComputerList[computer].Location);
            Window.Mouse(window.Get<PictureBox>("simulatorDisplay"), "MouseMove", at);
            Window.Mouse(window.Get<PictureBox>("simulatorDisplay"), "MouseClick", at);
        }

        static void LoadProgram(Window window, string program)
        {
            window.Get<TabControl>("simulationControlTabs").SelectedIndex = 1;
            TreeView tree = window.Get<TreeView>("processFragmentTree");
            tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(node => node.Text == program);
            window.Click("loadProcessFragment");
        }

        /// <summary>
        /// A simulator of 60 computers that the server program creates for this process.
        /// </summary>
        static RemoteSimulator ServerSimulator(ServerInterfaceBase factory)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PluginLoader).TypeHandle);
            RemoteSimulator simulator = factory.CreateSimulator(IPAddress.Parse("127.0.0.1"), "test");
            simulator.SimulationSettings = Wall.Settings(60);
            simulator.InitializeSimulator(typeof(GenericPaintableComputer));
            return simulator;
        }

        [Fact]
        public void TheServerCreatesSimulatorsForClientsAndStoppingItEndsThem()
        {
            ServerInterfaceBase factory;
            using (Server server = new Server())
            {
                factory = server.Factory();
                RemoteSimulator simulator = ServerSimulator(factory);
                Assert.True(RemotingServices.IsTransparentProxy(simulator));
                Assert.Equal(52u, simulator.SimulatorStatus.ComputerCount);
                simulator.InvadeComputer(0, Wall.Program(simulator, "Virus: Ebola Prototype"));
                Wall.Steps(simulator, 40);
                Assert.Equal(1, simulator.GetComputer(51).GetPostCount(0x3EB7353E));
                Assert.Equal(Color.Red, simulator.ColorizeHomepages(Wall.Plugin(simulator.Plugins.ValidHomepageColorizers, "VirusColorizer"))[51]);
            }
            Assert.ThrowsAny<Exception>(() => factory.CreateSimulator(IPAddress.Parse("127.0.0.1"), "test"));
        }

        [Fact]
        public void PrimeNumbersCalculatorCrossesToTheServerWithItsTaskList()
        {
            using (Server server = new Server())
            {
                RemoteSimulator simulator = ServerSimulator(server.Factory());
                simulator.InvadeComputer(0, Wall.Program(simulator, "Prime Numbers Calculator", "MaxPrimeNumber", 300, "Interval", 10));
                Wall.Steps(simulator, 100);
                Assert.Equal(Color.Tomato, ProgramsTests.Colors(simulator, "Prime Numbers Calculator")[0]);
            }
        }

        [Fact]
        public void ImagePresentationShowsTheRemoteClientsPictureOnTheServer()
        {
            OnServer(window =>
            {
                Initialize(window);
                ProgramsTests.ImagePortals(Simulator);
                Wall.Steps(Simulator, 400);
                List<Color> colors = ProgramsTests.Colors(Simulator, "Image Presentation");
                Assert.Contains(colors, color => color.ToArgb() == Color.Red.ToArgb());
                Assert.Contains(colors, color => color.ToArgb() == Color.Blue.ToArgb());
            });
        }

        [Fact]
        public void TheRemoteClientRunsItsSimulationOnTheServer()
        {
            OnServer(window =>
            {
                Initialize(window);
                Assert.True(RemotingServices.IsTransparentProxy(Simulator));
                Assert.Equal(12, window.Get<TreeView>("processFragmentTree").Nodes[0].Nodes.Count);
                Assert.Equal(SimulatorStates.ReadyToRun, Simulator.SimulatorStatus.SimulatorState);

                LoadProgram(window, "Virus: Ebola Prototype");
                ClickComputer(window, 0);
                Assert.True(Simulator.ComputerList[0].IsPortal);

                window.Click("runSimulation");
                Assert.True(Window.Until(() => Simulator.SimulatorStatus.TickCount > 500));
                window.Click("pauseSimulation");
                Assert.Equal(SimulatorStates.Stopped, Simulator.SimulatorStatus.SimulatorState);
                uint ticks = 0;
                Assert.True(Window.Until(() => ticks == (ticks = Simulator.SimulatorStatus.TickCount)));
                window.Click("stepSimulation");
                Assert.Equal(ticks + 10, Simulator.SimulatorStatus.TickCount);
                Assert.Equal("VirusColorizer", window.Get<ToolStripComboBox>("homepageColorizers").SelectedItem.ToString());
                Assert.True(Window.Until(() => window.Get<List<Color>>("computerColors").Contains(Color.Red)));
            });
        }

        [Fact]
        public void TheDebuggerShowsTheRemoteComputersHomepageAsAProgramReachesIt()
        {
            OnServer(window =>
            {
                Initialize(window);
                window.Get<TabControl>("simulationControlTabs").SelectedIndex = 2;
                window.Click("selectComputerToDebug");
                ClickComputer(window, 30);
                DebugVisualizer debugger = Application.OpenForms.OfType<DebugVisualizer>().Single();
                TreeView homepage = (TreeView)typeof(DebugVisualizer).GetField("debugHomepageContents", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(debugger);
                Assert.Equal(0, homepage.Nodes.Count);

                LoadProgram(window, "Gradient field");
                ClickComputer(window, 0);
                window.Click("runSimulation");
                // The server's worker takes its lock again at once, so the client's calls can wait long.
                Assert.True(Window.Until(() => homepage.Nodes.Count == 1 && homepage.Nodes[0].Nodes.Count == 1, 60));
                window.Click("pauseSimulation");
                window.Click("stopDebuggerToolStripMenuItem");
            });
        }

        [Fact]
        public void ADebuggerPickSurvivesAFetchOfTheComputerListBeforeTheClick()
        {
            OnServer(window =>
            {
                Initialize(window);
                int computer = Wall.Apart(Simulator.ComputerList, 30);
                window.Get<TabControl>("simulationControlTabs").SelectedIndex = 2;
                window.Click("selectComputerToDebug");
                Point at = SmartClientTests.OnDisplay(window, Simulator.ComputerList[computer].Location);
                Window.Mouse(window.Get<PictureBox>("simulatorDisplay"), "MouseMove", at);
                // As the running client does every 10 s.
                window.Set("completeComputerDataList", Simulator.ComputerList);
                Window.Mouse(window.Get<PictureBox>("simulatorDisplay"), "MouseClick", at);
                Assert.Equal(computer, window.Get<List<DebugVisualizer>>("debugVisualisers").Single().ComputerIndex);
                window.Click("stopDebugger");
            });
        }

        [Fact]
        public void AClientWhoseServerIsNotThereReportsTheFailureAndEnds()
        {
            Window.Run(delegate
            {
                string reported = null;
                SimulatorClient closed = null;
                RemoteClient(Server.FreePort(), window =>
                {
                    Window.Answer(dialog => dialog.GetType().Name == "MessageBoxForm", message =>
                    {
                        reported = window.Get<TextBox>("logLister").Text;
                        message.DialogResult = DialogResult.Yes;
                    });
                    // Without pumping afterwards: Yes ends the window's message loop.
                    window.Get<ToolStripButton>("newSimulation").PerformClick();
                    closed = (SimulatorClient)window.Form;
                });
                Assert.Contains("FATAL GUI - Remoting Failure", reported);
                Assert.Null(Simulator);
                Assert.True(closed.IsDisposed);
                Program.GetField("handlingIrrecoverableError", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
            });
        }
    }
}
