using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PaintableSimulator.Engine;
using PaintableSimulator.Engine.PaintableComputers;
using PaintableSimulator.SmartClient;
using Xunit;

namespace PaintableSimulator.Tests
{
    /// <summary>
    /// The SmartClient's jobs in local mode, done in its real window.
    /// </summary>
    [Collection("Windows")]
    public class SmartClientTests
    {
        static RemoteSimulator Simulator
        {
            get { return (RemoteSimulator)typeof(SimulatorClient).Assembly.GetType("PaintableSimulator.SmartClient.Program").GetField("simulator").GetValue(null); }
        }

        /// <summary>
        /// New simulation, the settings the grid edits, then Initialize.
        /// </summary>
        static Window Initialized(uint computers)
        {
            Window window = new Window(new SimulatorClient());
            window.Click("newSimulatorToolStripMenuItem");
            EngineSettings settings = (EngineSettings)window.Get<PropertyGrid>("simulatorProperties").SelectedObject;
            settings.MaximumComputerCount = computers;
            Wall.Configure(settings);
            window.Click("initializeSimulation");
            return window;
        }

        /// <summary>
        /// Where a wall point is on the display at 100% zoom.
        /// </summary>
        internal static Point OnDisplay(Window window, Point wall)
        {
            Point origin = (Point)window.Call("TransformCoordinatePageToWorld", Point.Empty);
            return new Point(wall.X - origin.X, wall.Y - origin.Y);
        }

        [Fact]
        public void StartOpensTheWindowWithMenusToolbarsTabsAndTheDisplay()
        {
            Window.Run(delegate
            {
                using (Window window = new Window(new SimulatorClient()))
                {
                    MenuStrip menu = window.Get<MenuStrip>("mainMenu");
                    Assert.Equal(new[] { "&Simulator", "&Options", "&Debug", "&Help" }, menu.Items.Cast<ToolStripItem>().Select(item => item.Text));
                    Assert.Equal(0, menu.Top);
                    Assert.Equal(window.Form.ClientSize.Height, window.Get<StatusStrip>("infoStatusStrip").Bottom);
                    TabControl tabs = window.Get<TabControl>("simulationControlTabs");
                    Assert.Equal(new[] { "Simulator", "Process fragments", "Debug" }, tabs.TabPages.Cast<TabPage>().Select(page => page.Text));
                    PictureBox display = window.Get<PictureBox>("simulatorDisplay");
                    Assert.True(display.PointToScreen(Point.Empty).X > tabs.PointToScreen(Point.Empty).X + tabs.Width && display.Width > 300 && display.Height > 300);
                    Assert.Equal(8, window.Get<ToolStripComboBox>("zoomSelection").Items.Count);
                    Assert.True(window.Get<ToolStripButton>("newSimulation").Enabled);
                    Assert.False(window.Get<ToolStripButton>("initializeSimulation").Enabled);
                }
            });
        }

        [Fact]
        public void NewSimulationFillsTheListsFromThePluginsAndShowsTheSettings()
        {
            Window.Run(delegate
            {
                using (Window window = new Window(new SimulatorClient()))
                {
                    // Text selected in the log box does not stop New.
                    window.Get<TabControl>("simulationControlTabs").SelectedIndex = 2;
                    TextBox log = window.Get<TextBox>("logLister");
                    for (int line = 0; line < 60; line++)
                    {
                        log.AppendText("INFO  Simulator - line number " + line + "\r\n");
                    }
                    Window.Pump(50);
                    log.Focus();
                    log.Select(40, 100);
                    Window.Pump(50);
                    window.Click("newSimulation");
                    Assert.NotNull(Simulator);
                    Assert.Equal(SimulatorStates.Created, Simulator.SimulatorStatus.SimulatorState);
                    Assert.Equal(3, window.Get<ToolStripComboBox>("paintableComputers").Items.Count);
                    Assert.Equal("GenericPaintableComputer", window.Get<ToolStripComboBox>("paintableComputers").SelectedItem.ToString());
                    Assert.Equal(Simulator.Plugins.ValidHomepageColorizers.Count, window.Get<ToolStripComboBox>("homepageColorizers").Items.Count);
                    Assert.Equal(3, window.Get<ListBox>("feedersList").Items.Count);
                    Assert.Equal(12, window.Get<TreeView>("processFragmentTree").Nodes[0].Nodes.Count);
                    Assert.IsType<EngineSettings>(window.Get<PropertyGrid>("simulatorProperties").SelectedObject);
                    Assert.True(window.Get<ToolStripButton>("initializeSimulation").Enabled);
                }
            });
        }

        [Fact]
        public void InitializeBuildsAndDrawsTheWallAndTheSettingsComeBackAtTheNextStart()
        {
            Window.Run(delegate
            {
                using (Window window = Initialized(60))
                {
                    Assert.Equal(SimulatorStates.ReadyToRun, Simulator.SimulatorStatus.SimulatorState);
                    Assert.Equal(60u, Simulator.SimulatorStatus.ComputerCount);
                    Point dot = OnDisplay(window, Simulator.ComputerList[10].Location);
                    Assert.True(Window.Until(() => window.Get<object>("displayInfo").GetType().GetField("Buffer").GetValue(window.Get<object>("displayInfo")) is Bitmap
                        && ((Bitmap)window.Get<object>("displayInfo").GetType().GetField("Buffer").GetValue(window.Get<object>("displayInfo"))).GetPixel(dot.X, dot.Y).ToArgb() == Color.WhiteSmoke.ToArgb()));
                    Assert.True(window.Get<ToolStripButton>("runSimulation").Enabled);

                    // A new simulation initialized before the last one's drawing worker has told the
                    // window that it stopped.
                    window.Get<ToolStripMenuItem>("newSimulatorToolStripMenuItem").PerformClick();
                    window.Get<ToolStripButton>("initializeSimulation").PerformClick();
                    Assert.Equal(SimulatorStates.ReadyToRun, Simulator.SimulatorStatus.SimulatorState);
                }
                using (Window next = new Window(new SimulatorClient()))
                {
                    Assert.Equal(60u, next.Get<EngineSettings>("engineSettings").MaximumComputerCount);
                    Assert.Equal(10u, next.Get<EngineSettings>("engineSettings").SimulatorCycle);
                }
            });
        }
        static T Item<T>(System.Collections.IList items, string text)
        {
            return items.Cast<T>().First(item => item.ToString() == text);
        }

        [Fact]
        public void RunPauseAndStepDriveTheEngineAndTheStatusBarFollows()
        {
            Window.Run(delegate
            {
                using (Window window = Initialized(60))
                {
                    window.Click("runSimulation");
                    Assert.Equal(SimulatorStates.Running, Simulator.SimulatorStatus.SimulatorState);
                    Assert.True(window.Get<ToolStripButton>("pauseSimulation").Enabled);
                    Assert.True(Window.Until(() => window.Get<ToolStripStatusLabel>("simulationClockInfo").Text.StartsWith("Iteration (speed): ")
                        && !window.Get<ToolStripStatusLabel>("simulationClockInfo").Text.StartsWith("Iteration (speed): 0 ")));
                    Assert.StartsWith("Packets (lost%): ", window.Get<ToolStripStatusLabel>("simulationPacketsInfo").Text);

                    window.Click("pauseSimulation");
                    Assert.Equal(SimulatorStates.Stopped, Simulator.SimulatorStatus.SimulatorState);
                    Assert.True(window.Get<ToolStripButton>("stepSimulation").Enabled);
                    uint ticks = 0;
                    Assert.True(Window.Until(() => ticks == (ticks = Simulator.SimulatorStatus.TickCount)));
                    window.Click("stepSimulation");
                    Assert.Equal(ticks + 10, Simulator.SimulatorStatus.TickCount);
                    Assert.True(Simulator.SimulatorStatus.Communication.TotalPacketCount > 0);
                }
            });
        }

        [Fact]
        public void ColorizerZoomScrollBarsAndTheLeftPanelChangeTheView()
        {
            Window.Run(delegate
            {
                using (Window window = Initialized(60))
                {
                    object displayInfo = window.Get<object>("displayInfo");
                    Func<string, object> view = field => displayInfo.GetType().GetField(field).GetValue(displayInfo);
                    ToolStripComboBox colorizers = window.Get<ToolStripComboBox>("homepageColorizers");
                    colorizers.SelectedItem = Item<FriendlyType>(colorizers.Items, "VirusColorizer");
                    Assert.Equal("VirusColorizer", view("ColorizerType").ToString());

                    Point origin = (Point)window.Call("TransformCoordinatePageToWorld", Point.Empty);
                    window.Get<ToolStripComboBox>("zoomSelection").SelectedItem = "400%";
                    Assert.Equal(4.0f, view("ScaleFactor"));
                    HScrollBar horizontal = window.Get<HScrollBar>("displayHorizontalScroll");
                    Assert.True(horizontal.Enabled && window.Get<VScrollBar>("displayVerticalScroll").Enabled);
                    Point zoomed = (Point)window.Call("TransformCoordinatePageToWorld", Point.Empty);
                    int before = horizontal.Value;
                    horizontal.Value = horizontal.Maximum;
                    Point scrolled = (Point)window.Call("TransformCoordinatePageToWorld", Point.Empty);
                    Assert.True(zoomed.X > origin.X);
                    Assert.InRange(scrolled.X, zoomed.X + (horizontal.Value - before) / 4 - 1, zoomed.X + (horizontal.Value - before) / 4 + 1);

                    TabControl leftPanel = window.Get<TabControl>("simulationControlTabs");
                    int width = leftPanel.Width;
                    window.Click("showLeftPanelToolStripMenuItem");
                    Assert.False(leftPanel.Visible);
                    Assert.False(window.Get<ToolStripMenuItem>("showLeftPanelToolStripMenuItem").Checked);
                    // A double-click as Mono's WinForms gives it: each press captures the mouse, and
                    // the second release comes after the double-click.
                    NJFLib.Controls.CollapsibleSplitter splitter = window.Get<NJFLib.Controls.CollapsibleSplitter>("collapsibleSplitter");
                    Action<string> mouse = delegate (string name)
                    {
                        splitter.Capture = name == "MouseDown" || splitter.Capture;
                        Window.Mouse(splitter, name, new Point(3, 100));
                    };
                    mouse("MouseDown");
                    mouse("MouseUp");
                    mouse("MouseDown");
                    typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(splitter, new object[] { EventArgs.Empty });
                    mouse("MouseUp");
                    Assert.True(leftPanel.Visible);
                    Assert.Equal(width, leftPanel.Width);
                    Assert.True(window.Get<Panel>("displayPanel").Left >= leftPanel.Right);
                    Assert.True(window.Get<ToolStripMenuItem>("showLeftPanelToolStripMenuItem").Checked);
                }
            });
        }

        [Fact]
        public void ALoadedProcessFragmentInvadesTheClickedComputerAndSpreads()
        {
            Window.Run(delegate
            {
                using (Window window = Initialized(60))
                {
                    window.Get<TabControl>("simulationControlTabs").SelectedIndex = 1;
                    TreeView tree = window.Get<TreeView>("processFragmentTree");
                    tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(node => node.Text == "Gradient field");
                    object gradient = window.Get<PropertyGrid>("processFragmentProperties").SelectedObject;
                    gradient.GetType().GetProperty("GradientId").SetValue(gradient, 9u, null);
                    window.Click("loadProcessFragment");
                    PictureBox display = window.Get<PictureBox>("simulatorDisplay");
                    int portal = Wall.Apart(Simulator.ComputerList, 7);
                    Window.Mouse(display, "MouseClick", OnDisplay(window, Simulator.ComputerList[portal].Location));

                    Assert.True(Simulator.ComputerList[portal].IsPortal);
                    Assert.Equal("GradientColorizer", window.Get<ToolStripComboBox>("homepageColorizers").SelectedItem.ToString());
                    window.Click("runSimulation");
                    Assert.True(Window.Until(() => Enumerable.Range(0, 60).All(i => Wall.Posts(Simulator.GetComputer(i).LocalHomepage, 622918476).Count == 1)));
                    window.Click("pauseSimulation");
                    Assert.Equal(9u, Wall.Field<uint>(Wall.Posts(Simulator.GetComputer(30).LocalHomepage, 622918476)[0], "GradientId"));
                    Assert.True(Window.Until(() => window.Get<List<Color>>("computerColors").All(color => color.ToArgb() != Color.WhiteSmoke.ToArgb())));
                }
            });
        }

        [Fact]
        public void AddedComputersAppearWhereTheDisplayIsClickedAndASensorBringsItsColorizer()
        {
            Window.Run(delegate
            {
                log4net.Config.XmlConfigurator.Configure(typeof(SimulatorClient).Assembly.GetManifestResourceStream("PaintableSimulator.SmartClient.log4net.ReleaseLogConfig.xml"));
                using (Window window = Initialized(60))
                {
                    window.Get<TabControl>("additionalTab").SelectedIndex = 1;
                    ListBox computers = window.Get<ListBox>("computersList");
                    computers.SelectedItem = Item<FriendlyType>(computers.Items, "PressureSensorComputer");
                    PictureBox display = window.Get<PictureBox>("simulatorDisplay");
                    Point first = new Point(Simulator.ComputerList[10].Location.X + 3, Simulator.ComputerList[10].Location.Y + 2);
                    Point second = new Point(Simulator.ComputerList[20].Location.X - 2, Simulator.ComputerList[20].Location.Y + 3);

                    window.Click("lockColorizer");
                    window.Click("addComputer");
                    Window.Mouse(display, "MouseDown", OnDisplay(window, first));
                    Assert.Equal(61u, Simulator.SimulatorStatus.ComputerCount);
                    Assert.Equal(first, Simulator.ComputerList[60].Location);
                    Assert.Null(window.Get<ToolStripComboBox>("homepageColorizers").SelectedItem);

                    window.Click("lockColorizer");
                    window.Click("addComputer");
                    Window.Mouse(display, "MouseDown", OnDisplay(window, second));
                    Assert.Equal(second, Simulator.ComputerList[61].Location);
                    Assert.IsType<PaintableSimulator.Engine.PaintableComputers.Sensors.PressureSensorComputer>(Simulator.GetComputer(61));
                    Assert.Equal("Pressure Sensor colorizer", window.Get<ToolStripComboBox>("homepageColorizers").SelectedItem.ToString());
                    Assert.Contains("Sensor registered: " + Simulator.GetComputer(61).ComputerId + ".", window.Get<TextBox>("logLister").Text);
                }
            });
        }

        [Fact]
        public void ARegisteredFeederFeedsTheSensorsOnTheWall()
        {
            Window.Run(delegate
            {
                using (Window window = Initialized(60))
                {
                    Simulator.AddComputer(typeof(PaintableSimulator.Engine.PaintableComputers.Sensors.PressureSensorComputer), Simulator.ComputerList[30].Location + new Size(2, 2));
                    ListBox feeders = window.Get<ListBox>("feedersList");
                    feeders.SelectedItem = Item<FriendlyType>(feeders.Items, "AntWalkerDataFeeder");
                    window.Click("registerEnvironmentFeeder");
                    window.Click("runSimulation");
                    Assert.True(Window.Until(() => Wall.Posts(Simulator.GetComputer(60).LocalHomepage, 0x12121212).Cast<double>().Any(pressure => pressure > 0)));
                    window.Click("pauseSimulation");
                }
            });
        }

        [Fact]
        public void ErasersAndRemovalsDeleteComputersAndUndoBringsThemBack()
        {
            Window.Run(delegate
            {
                using (Window window = Initialized(60))
                {
                    PictureBox display = window.Get<PictureBox>("simulatorDisplay");
                    Func<Func<Point, bool>, int> count = inside => Simulator.ComputerList.Count(pc => inside(pc.Location));

                    Point center = Simulator.ComputerList[25].Location;
                    int round = count(p => (int)Wall.Distance(p, center) <= 20);
                    window.Click("roundEraserToolStripMenuItem");
                    window.Click("roundEraserToolStripMenuItem");
                    Window.Mouse(display, "MouseDown", OnDisplay(window, center));
                    Window.Mouse(display, "MouseUp", OnDisplay(window, center));
                    Assert.Equal(60 - round, Simulator.ComputerList.Count);
                    // Chosen twice, the eraser still saves one undo state, from before the erase.
                    window.Click("undoDeleteToolStripMenuItem");
                    Assert.Equal(60, Simulator.ComputerList.Count);

                    int left = Simulator.ComputerList.Count;
                    Rectangle box = new Rectangle(0, 0, 70, 60);
                    int boxed = count(p => p.X > box.Left && p.X < box.Right && p.Y > box.Top && p.Y < box.Bottom);
                    window.Click("rectangleEraserToolStripMenuItem");
                    Window.Mouse(display, "MouseDown", OnDisplay(window, box.Location));
                    Window.Mouse(display, "MouseMove", OnDisplay(window, new Point(box.Right, box.Bottom)));
                    Window.Mouse(display, "MouseUp", OnDisplay(window, new Point(box.Right, box.Bottom)));
                    Assert.Equal(left - boxed, Simulator.ComputerList.Count);

                    left = Simulator.ComputerList.Count;
                    Point[] triangle = { new Point(150, 0), new Point(300, 0), new Point(300, 150) };
                    int inTriangle = count(p => p.Y <= p.X - 150);
                    window.Click("polygonalEraserToolStripMenuItem");
                    foreach (Point corner in triangle)
                    {
                        Window.Mouse(display, "MouseDown", OnDisplay(window, corner));
                    }
                    Window.Mouse(display, "MouseDown", OnDisplay(window, triangle[0]), MouseButtons.Right);
                    Assert.Equal(left - inTriangle, Simulator.ComputerList.Count);

                    left = Simulator.ComputerList.Count;
                    window.Click("remove10ToolStripMenuItem");
                    Assert.Equal(left - (int)(left * 0.1), Simulator.ComputerList.Count);
                    left = Simulator.ComputerList.Count;
                    window.Click("remove30PercentToolStripMenuItem");
                    Assert.Equal(left - (int)(left * 0.3), Simulator.ComputerList.Count);

                    window.Click("undoDeleteToolStripMenuItem");
                    Assert.Equal(left, Simulator.ComputerList.Count);
                }
            });
        }

        [Fact]
        public void TheDebuggerShowsTheSelectedComputersHomepageAndMirrorsAndTheLogBoxShowsTheLog()
        {
            Window.Run(delegate
            {
                log4net.Config.XmlConfigurator.Configure(typeof(SimulatorClient).Assembly.GetManifestResourceStream("PaintableSimulator.SmartClient.log4net.ReleaseLogConfig.xml"));
                using (Window window = Initialized(60))
                {
                    window.Click("runSimulation");
                    Assert.True(Window.Until(() => Simulator.SimulatorStatus.TickCount > 100));
                    window.Click("pauseSimulation");

                    PictureBox display = window.Get<PictureBox>("simulatorDisplay");
                    window.Get<TabControl>("simulationControlTabs").SelectedIndex = 2;
                    window.Click("selectComputerToDebug");
                    int index = Wall.Apart(Simulator.ComputerList, 12);
                    SimpleComputerInfo debugged = Simulator.ComputerList[index];
                    Point computer = OnDisplay(window, debugged.Location);
                    Window.Mouse(display, "MouseMove", computer);
                    Window.Mouse(display, "MouseClick", computer);
                    DebugVisualizer debugger = Application.OpenForms.OfType<DebugVisualizer>().Single();
                    Assert.Contains(Simulator.GetComputer(index).ComputerId.ToString(), debugger.Text);
                    DomainUpDown mirrors = (DomainUpDown)typeof(DebugVisualizer).GetField("mirrorSelector", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(debugger);
                    Assert.Equal(debugged.NeighboursIndices.Count, mirrors.Items.Count);
                    Assert.True(window.Get<Button>("stopDebugger").Enabled);

                    // The chosen mirror stays chosen across refreshes.
                    debugger.RefreshDebugInfo();
                    mirrors.DownButton();
                    debugger.RefreshDebugInfo();
                    Assert.Equal(1, mirrors.SelectedIndex);
                    mirrors.UpButton();
                    debugger.RefreshDebugInfo();
                    Assert.Equal("Mirror 0", mirrors.Text);

                    // The mark stays on the debugged computer while others fail, and goes with it.
                    Func<Color> mark = delegate
                    {
                        using (Bitmap drawn = new Bitmap(400, 400))
                        using (Graphics graphics = Graphics.FromImage(drawn))
                        {
                            window.Call("DrawDebugData", graphics);
                            return drawn.GetPixel(debugged.Location.X, debugged.Location.Y);
                        }
                    };
                    Simulator.DisableComputers(new List<int> { 0, 1 }, true);
                    Assert.Contains("Destroying 2 computers from the simulator.", window.Get<TextBox>("logLister").Text);
                    Assert.Equal(Color.Yellow.ToArgb(), mark().ToArgb());
                    Simulator.DisableComputers(new List<int> { Simulator.ComputerList.IndexOf(debugged) }, true);
                    Assert.Equal(0, mark().ToArgb());

                    window.Click("stopDebugger");
                    Assert.Empty(Application.OpenForms.OfType<DebugVisualizer>());
                    Assert.Contains("INFO  Simulator - Simulator Initialized.", window.Get<TextBox>("logLister").Text);
                }
            });
        }

        /// <summary>
        /// The simulation worker meets a lost server on its own thread; the window's thread asks.
        /// </summary>
        [Fact]
        public void AFailureMetByTheWorkerIsAskedOnTheWindowsThreadAndYesClosesTheWindow()
        {
            Window.Run(delegate
            {
                Type program = typeof(SimulatorClient).Assembly.GetType("PaintableSimulator.SmartClient.Program");
                using (Window window = Initialized(60))
                {
                    window.Click("runSimulation");
                    bool onWindowThread = false;
                    Window.Answer(dialog => dialog.GetType().Name == "MessageBoxForm", message =>
                    {
                        onWindowThread = !message.InvokeRequired;
                        message.DialogResult = DialogResult.Yes;
                    });
                    new System.Threading.Thread(() => program.GetMethod("HandleIrrecoverableRemotingException").Invoke(null, new object[] { new System.Runtime.Remoting.RemotingException("lost") })).Start();
                    try
                    {
                        Assert.True(Window.Until(() => window.Form.IsDisposed));
                    }
                    finally
                    {
                        program.GetField("handlingIrrecoverableError", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, false);
                    }
                    Assert.True(onWindowThread);
                }
            });
        }

        [Fact]
        public void AboutOpensTheAboutBox()
        {
            Window.Run(delegate
            {
                using (Window window = new Window(new SimulatorClient()))
                {
                    string shown = null;
                    Window.Answer<AboutBox>(about => { shown = about.Text; about.Close(); });
                    window.Click("aboutToolStripMenuItem");
                    Assert.Equal("About Paintable Computer Simulator", shown);
                }
            });
        }

        internal static Button WizardButton(StartupWizard wizard, string button)
        {
            object steps = typeof(StartupWizard).GetField("wizard", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(wizard);
            return (Button)steps.GetType().GetField(button, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(steps);
        }

        [Fact]
        public void RemoteStartAsksForTheServerAndCancelEndsTheProgram()
        {
            Window.Run(delegate
            {
                Type program = typeof(SimulatorClient).Assembly.GetType("PaintableSimulator.SmartClient.Program");
                Window.Answer<StartupWizard>(wizard =>
                {
                    WizardButton(wizard, "next").PerformClick();
                    wizard.Controls.Find("Server address:", true)[0].Text = "127.0.0.1";
                    wizard.Controls.Find("Port:", true)[0].Text = "9090";
                    wizard.Controls.Find("Application name:", true)[0].Text = "Wall";
                    WizardButton(wizard, "next").PerformClick();
                });
                using (StartupWizard wizard = new StartupWizard())
                {
                    Assert.Equal(DialogResult.OK, wizard.ShowDialog());
                }
                Assert.Equal("127.0.0.1", program.GetField("ServerIP").GetValue(null).ToString());
                Assert.Equal(9090u, program.GetField("ServerPort").GetValue(null));
                Assert.Equal("Wall", program.GetField("ServerApplicationName").GetValue(null));

                Window.Answer<StartupWizard>(wizard => WizardButton(wizard, "cancel").PerformClick());
                program.GetMethod("Main", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, new object[] { new[] { "/remote" } });
                Assert.Empty(Application.OpenForms.OfType<SimulatorClient>());
                Assert.Null(program.GetField("Factory").GetValue(null));
                program.GetField("EnableRemoting").SetValue(null, false);
            });
        }
    }
}
