using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PaintableSimulator.Engine;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;
using PaintableSimulator.GUI.Standard;
using PaintableSimulator.Visualisation;
using ProcessSimulator.Visualizations;
using Xunit;

namespace PaintableSimulator.Tests
{
    /// <summary>
    /// The standard GUI's jobs, done in its real window.
    /// </summary>
    [Collection("Windows")]
    public class StandardGuiTests
    {
        /// <summary>
        /// A standard GUI window; a simulation left running is terminated as Cancel does, so that
        /// the window can close.
        /// </summary>
        static void InWindow(Action<Window> test)
        {
            Window.Run(delegate
            {
                using (Window window = new Window(new frmGUI()))
                {
                    try
                    {
                        test(window);
                    }
                    finally
                    {
                        if (Simulator(window) != null)
                        {
                            window.Call("Terminate");
                            Window.Pump(100);
                        }
                    }
                }
            });
        }

        static GenericSimulator Simulator(Window window)
        {
            return window.Get<GenericSimulator>("simulator");
        }

        /// <summary>
        /// New simulation: the settings tab's computer type, count and radius, the engine settings
        /// in its grid, then start.
        /// </summary>
        static GenericSimulator Start(Window window, int computers, string computerType = "GenericPaintableComputer")
        {
            window.Click("mnuNewSimulation");
            ComboBox types = window.Get<ComboBox>("cbDefaultTypes");
            types.SelectedItem = types.Items.Cast<FriendlyType>().Single(type => type.UserDefinedName == computerType);
            window.Get<NumericUpDown>("txtbrojPC").Value = computers;
            window.Get<NumericUpDown>("txtWirelessRadius").Value = 60;
            Wall.Configure((EngineSettings)window.Get<PropertyGrid>("propertyEngineSettings").SelectedObject);
            window.Click("btnDoStartSimulation");
            return Simulator(window);
        }

        /// <summary>
        /// Where a wall point is on the display panel at the selected zoom.
        /// </summary>
        static Point OnDisplay(Window window, Point wall)
        {
            double zoom = window.Get<Visualize>("display").ZoomFactor;
            return new Point((int)Math.Ceiling(wall.X * zoom), (int)Math.Ceiling(wall.Y * zoom));
        }

        static Color Shown(Window window, Point wall)
        {
            using (Bitmap frame = window.Get<Visualize>("display").ReturnBitmap())
            {
                Point at = OnDisplay(window, wall);
                return frame.GetPixel(at.X, at.Y);
            }
        }

        static int Apart(GenericSimulator simulator, int from)
        {
            return Wall.Apart(simulator.CustomComputerList.ConvertAll(pc => pc.Location), from);
        }

        static Point EmptySpot(GenericSimulator simulator)
        {
            Size wall = simulator.SimulatorStatus.Environment.WallSize;
            return Enumerable.Range(0, wall.Width * wall.Height).Select(i => new Point(i % wall.Width, i / wall.Width))
                .First(p => p.X > 10 && p.Y > 10 && simulator.GetComputerInfoFromPoint(p) == null);
        }

        /// <summary>
        /// Invade a PC: a process fragment from the tree, its options, then `...` and a click on the computer.
        /// </summary>
        static void Invade(Window window, string fragment, int computer)
        {
            window.Click("mnuInvadePC");
            TreeView fragments = window.Get<TreeView>("processFragments");
            fragments.SelectedNode = fragments.Nodes.Cast<TreeNode>().SelectMany(group => group.Nodes.Cast<TreeNode>()).First(node => node.Text == fragment);
            window.Click("btnDisplayOptions");
            window.Click("btmSelectPortal");
            Window.Mouse(window.Get<Panel>("panDisplay"), "MouseDown", OnDisplay(window, Simulator(window).CustomComputerList[computer].Location));
            window.Click("btnDisplayOptions");
        }

        [Fact]
        public void StartOpensTheWindowAndTheDisplayMenuListsTheDisplayType()
        {
            InWindow(window =>
            {
                ToolStripMenuItem displays = window.Get<ToolStripMenuItem>("mnuGraphicDisplay");
                int first = displays.DropDownItems.IndexOf(window.Get<ToolStripItem>("mnuDisplaySeparator")) + 1;
                Assert.Equal(new[] { typeof(GdiPlusDisplay).ToString() }, displays.DropDownItems.Cast<ToolStripItem>().Skip(first).Select(item => item.Text));
                Assert.True(((ToolStripMenuItem)displays.DropDownItems[first]).Checked);
                Assert.Equal(typeof(GdiPlusDisplay), displays.Tag);
                Assert.True(window.Get<ToolStripMenuItem>("mnuNewSimulation").Enabled);
                Assert.False(window.Get<ToolStripMenuItem>("mnuStartStop").Enabled);
                Assert.Equal(0, window.Get<TabControl>("tabOpcije").TabCount);
            });
        }

        [Fact]
        public void NewSimulationTakesTheSettingsTabAndStartDrawsTheWall()
        {
            InWindow(window =>
            {
                GenericSimulator simulator = Start(window, 60, "PressureSensorComputer");
                Assert.Equal(0, window.Get<TabControl>("tabOpcije").TabCount);
                Assert.Equal(SimulatorStates.Running, simulator.SimulatorStatus.SimulatorState);
                Assert.Equal(60, simulator.CustomComputerList.Count(pc => pc.IsSensor));
                Assert.Equal("PressureSensorComputer", window.Get<ToolStripMenuItem>("mnuViewTypes").DropDownItems.OfType<ToolStripMenuItem>().Single(item => item.Checked).Text);
                Assert.Equal(60u, simulator.SimulationSettings.WirelessRadius);
                Assert.Equal(simulator.SimulatorStatus.Environment.WallSize, window.Get<Panel>("panDisplay").Size);
                Assert.True(Window.Until(() => Shown(window, simulator.CustomComputerList[10].Location).ToArgb() != Color.Black.ToArgb()));
                Assert.Equal(Color.Black.ToArgb(), Shown(window, EmptySpot(simulator)).ToArgb());
            });
        }

        [Fact]
        public void NewDefaultSimulationStartsAtOnceWithTheSettingsTabsValues()
        {
            InWindow(window =>
            {
                window.Click("mnuNewDefaultSimulation");
                GenericSimulator simulator = Simulator(window);
                Assert.Equal(0, window.Get<TabControl>("tabOpcije").TabCount);
                Assert.Equal(SimulatorStates.Running, simulator.SimulatorStatus.SimulatorState);
                Assert.Equal(2000u, simulator.SimulationSettings.MaximumComputerCount);
                Assert.Equal(simulator.SimulatorStatus.ComputerCount, (uint)simulator.CustomComputerList.Count);
                Assert.Equal(40u, simulator.SimulationSettings.WirelessRadius);
                Assert.False(window.Get<ToolStripMenuItem>("mnuNewSimulation").Enabled);
            });
        }

        [Fact]
        public void StartStopAndStepDriveTheEngineAndTheInfoAndLogListsFollow()
        {
            InWindow(window =>
            {
                GenericSimulator simulator = Start(window, 60);
                ListView info = window.Get<ListView>("listboxInfo");
                Assert.True(Window.Until(() => info.Items[0].SubItems[1].Text.EndsWith(" ips)") && !info.Items[0].SubItems[1].Text.StartsWith("0 ")));
                Assert.False(window.Get<ToolStripMenuItem>("mnuStep").Enabled);

                window.Click("mnuStartStop");
                Assert.Equal(SimulatorStates.Stopped, simulator.SimulatorStatus.SimulatorState);
                Assert.True(window.Get<ToolStripMenuItem>("mnuStep").Enabled);
                uint ticks = simulator.SimulatorStatus.TickCount;
                window.Click("mnuStep");
                Assert.Equal(ticks + 10, simulator.SimulatorStatus.TickCount);
                ListBox log = window.Get<ListBox>("listboxDebug");
                Assert.True(Window.Until(() => log.Items.Count > 0 && log.Items[log.Items.Count - 1].ToString().EndsWith("Simulator Step Complete.")));
                Assert.Contains(log.Items.Cast<string>(), line => line.EndsWith("Simulator Running."));
                Assert.True(Window.Until(() => info.Items[0].SubItems[1].Text.StartsWith(simulator.SimulatorStatus.TickCount + " (")));
                Assert.StartsWith(simulator.SimulatorStatus.Communication.LostPacketCount + " / " + simulator.SimulatorStatus.Communication.TotalPacketCount, info.Items[2].SubItems[1].Text);

                window.Click("mnuStartStop");
                Assert.Equal(SimulatorStates.Running, simulator.SimulatorStatus.SimulatorState);
            });
        }

        [Fact]
        public void AFragmentInvadesTheClickedComputerAndSpreads()
        {
            InWindow(window =>
            {
                GenericSimulator simulator = Start(window, 60);
                window.Click("mnuInvadePC");
                TreeView fragments = window.Get<TreeView>("processFragments");
                Button options = window.Get<Button>("btnDisplayOptions");
                fragments.SelectedNode = fragments.Nodes[0];
                Assert.False(options.Enabled);
                fragments.SelectedNode = fragments.Nodes[0].Nodes.Cast<TreeNode>().First(node => node.Text == "Gradient field");
                Assert.True(options.Enabled);
                window.Click("btnDisplayOptions");
                Assert.IsAssignableFrom<ProcessFragmentBase>(window.Get<PropertyGrid>("stateVectorProperties").SelectedObject);
                int portal = Apart(simulator, 7);
                window.Click("btmSelectPortal");
                Window.Mouse(window.Get<Panel>("panDisplay"), "MouseDown", OnDisplay(window, simulator.CustomComputerList[portal].Location));
                Assert.Equal(simulator.CustomComputerList[portal].ID.ToString(), window.Get<TextBox>("txtInvadeThisPC").Text);
                window.Click("btnDisplayOptions");
                Assert.True(simulator.CustomComputerList[portal].IsPortal);
                Assert.Equal(0, window.Get<TabControl>("tabOpcije").TabCount);
                Assert.True(Window.Until(() => simulator.CustomComputerList.All(pc => pc.PaintableComputer.LocalHomepage.Count > 0)));

                portal = Apart(simulator, 20);
                Invade(window, "Pulsator", portal);
                Assert.True(simulator.CustomComputerList[portal].IsPortal);
                ProcessFragmentBase pulsator = (ProcessFragmentBase)window.Get<PropertyGrid>("stateVectorProperties").SelectedObject;
                Assert.Equal("Pulsator", pulsator.GetType().Name);
                Assert.Equal(pulsator.ProcessFragmentId, simulator.CustomComputerList[portal].ProcesFragmentID);
            });
        }

        [Fact]
        public void SensorsGoToRandomOrClickedEmptyPlaces()
        {
            InWindow(window =>
            {
                GenericSimulator simulator = Start(window, 60);
                window.Click("mnuInsertSenzor");
                TreeView sensors = window.Get<TreeView>("twSenzors");
                TabControl mode = window.Get<TabControl>("tabSensorInsertType");
                sensors.SelectedNode = sensors.Nodes[0];
                mode.SelectedTab = window.Get<TabPage>("tabRandomInsertSensors");
                window.Get<NumericUpDown>("numRandomSenzorsCount").Value = 5;
                window.Click("btnInsertSensors");
                Assert.Equal(5, simulator.CustomComputerList.Count(pc => pc.IsSensor));
                Assert.Equal(0, window.Get<TabControl>("tabOpcije").TabCount);

                window.Click("mnuInsertSenzor");
                sensors.SelectedNode = sensors.Nodes[1];
                mode.SelectedIndex = 0;
                Point empty = EmptySpot(simulator);
                Panel panel = window.Get<Panel>("panDisplay");
                Window.Mouse(panel, "MouseDown", OnDisplay(window, simulator.CustomComputerList[3].Location));
                Window.Mouse(panel, "MouseDown", OnDisplay(window, empty));
                Assert.Single(window.Get<ListView>("lwSenzersToAdd").Items);
                window.Click("btnInsertSensors");
                Assert.Equal(66, simulator.CustomComputerList.Count);
                Assert.Equal(empty, simulator.CustomComputerList[65].Location);
                Assert.Equal(sensors.Nodes[1].Tag.GetType(), simulator.CustomComputerList[65].PaintableComputer.GetType());
                Assert.Equal(sensors.Nodes[1].Text, window.Get<ToolStripMenuItem>("mnuViewTypes").DropDownItems.OfType<ToolStripMenuItem>().Single(item => item.Checked).Text);
                Assert.Equal(2, window.Get<ToolStripMenuItem>("mnuViewTypes").DropDownItems.OfType<ToolStripMenuItem>().Count(item => item.Tag is FriendlyType && ((FriendlyType)item.Tag).IsSensor));

                // An inserted sensor takes part in the simulation: a program reaches its own homepage.
                Invade(window, "Gradient field", 3);
                Homepage sensor = simulator.CustomComputerList[65].PaintableComputer.LocalHomepage;
                Assert.True(Window.Until(() => Wall.Posts(sensor, 622918476).Count == 1));
            });
        }

        [Fact]
        public void PcInfoFollowsTheMouseUntilAClickKeepsItAndTheNextClickCloses()
        {
            InWindow(window =>
            {
                GenericSimulator simulator = Start(window, 60);
                int index = Apart(simulator, 7);
                PConTheWall pc = simulator.CustomComputerList[index];
                Invade(window, "Gradient field", index);
                Assert.True(Window.Until(() => pc.PaintableComputer.LocalHomepage.Count > 0));
                window.Click("mnuShowPCInfo");
                Panel panel = window.Get<Panel>("panDisplay");
                ListView rows = window.Get<ListView>("lwPCInfo");
                Window.Mouse(panel, "MouseMove", OnDisplay(window, EmptySpot(simulator)));
                Assert.Equal(new[] { "0", "(X:Y) = (?:?)", "?", "?" }, rows.Items.Cast<ListViewItem>().Select(row => row.SubItems[1].Text));

                Window.Mouse(panel, "MouseMove", OnDisplay(window, pc.Location));
                Assert.Equal(new[] { pc.ID.ToString(), string.Format("(X:Y) = ({0}:{1})", pc.Location.X, pc.Location.Y), "True", pc.PaintableComputer.LocalHomepage.Count.ToString() },
                    rows.Items.Cast<ListViewItem>().Select(row => row.SubItems[1].Text));
                Assert.Same(pc, window.Get<Visualize>("display").GetInfoPC());
                Assert.Equal(pc.PaintableComputer.LocalHomepage.Count, window.Get<TreeView>("twPFragHomepages").Nodes.Count);
                Assert.StartsWith("ProcessFragment = ", window.Get<TreeView>("twPFragHomepages").Nodes[0].Text);
                Assert.Equal(pc.PaintableComputer.MirroredHomepages.Count, window.Get<TreeView>("twPFragMirroredHomepages").Nodes.Count);

                Window.Mouse(panel, "MouseDown", OnDisplay(window, pc.Location));
                Window.Mouse(panel, "MouseMove", OnDisplay(window, EmptySpot(simulator)));
                Assert.Equal(pc.ID.ToString(), rows.Items["ID"].SubItems[1].Text);
                Window.Mouse(panel, "MouseDown", OnDisplay(window, pc.Location));
                Assert.False(window.Get<ToolStripMenuItem>("mnuShowPCInfo").Checked);
                Assert.Null(window.Get<Visualize>("display").GetInfoPC());
                Assert.Equal(0, window.Get<TabControl>("tabOpcije").TabCount);
            });
        }

        [Fact]
        public void CommunicationOffStopsTheRadioAndOnStartsItAgain()
        {
            InWindow(window =>
            {
                GenericSimulator simulator = Start(window, 60);
                Action steps = delegate
                {
                    for (int i = 0; i < 20; i++)
                    {
                        window.Click("mnuStep");
                    }
                };
                window.Click("mnuStartStop");
                window.Click("mnuCommunication");
                Assert.False(simulator.CommunicationEnabled);
                Assert.False(window.Get<ToolStripButton>("btnCommunication").Checked);
                steps();
                ulong total = simulator.SimulatorStatus.Communication.TotalPacketCount;
                steps();
                Assert.Equal(total, simulator.SimulatorStatus.Communication.TotalPacketCount);

                window.Click("mnuCommunication");
                Assert.True(simulator.CommunicationEnabled);
                steps();
                Assert.True(simulator.SimulatorStatus.Communication.TotalPacketCount > total);
            });
        }

        [Fact]
        public void DeleteRegionMassKillAndRestoringAStateBeforeTheDeletion()
        {
            InWindow(window =>
            {
                GenericSimulator simulator = Start(window, 60);
                Size wall = simulator.SimulatorStatus.Environment.WallSize;
                Panel panel = window.Get<Panel>("panDisplay");
                Button execute = window.Get<Button>("btnMassKillExecute");
                window.Click("mnuDeleteRegion");
                Point[] corners = { new Point(1, 1), new Point(wall.Width / 2, 1), new Point(wall.Width / 2, wall.Height), new Point(1, wall.Height) };
                Window.Mouse(panel, "MouseDown", OnDisplay(window, corners[0]));
                Window.Mouse(panel, "MouseDown", OnDisplay(window, corners[1]));
                Window.Mouse(panel, "MouseDown", OnDisplay(window, corners[1]), MouseButtons.Right);
                Assert.False(execute.Enabled);
                Window.Mouse(panel, "MouseDown", OnDisplay(window, corners[2]));
                Window.Mouse(panel, "MouseDown", OnDisplay(window, corners[3]));
                Window.Mouse(panel, "MouseDown", OnDisplay(window, corners[3]), MouseButtons.Right);
                Assert.True(execute.Enabled);
                Window.Mouse(panel, "MouseDown", OnDisplay(window, new Point(wall.Width - 1, wall.Height / 2)));
                Assert.Equal(corners, window.Get<Visualize>("display").GetTransparentPoints());
                window.Click("btnMassKillExecute");
                Assert.All(simulator.CustomComputerList.Where(pc => Math.Abs(pc.Location.X - wall.Width / 2) > 1), pc => Assert.Equal(pc.Location.X > wall.Width / 2, pc.IsAlive));
                Assert.Empty(window.Get<Visualize>("display").GetTransparentPoints());
                Assert.False(window.Get<ToolStripMenuItem>("mnuDeleteRegion").Checked);
                int afterRegion = simulator.CustomComputerList.Count(pc => pc.IsAlive);

                int alive = simulator.CustomComputerList.Count(pc => pc.IsAlive);
                window.Click("mnuDeleteRegion");
                window.Get<NumericUpDown>("numDisableRandomPercentage").Value = 50;
                window.Click("btnMassKillExecute");
                Assert.Equal(alive - (int)Math.Round(alive / 2.0), simulator.CustomComputerList.Count(pc => pc.IsAlive));

                window.Click("vratiStanjePrijeBrisanjaToolStripMenuItem");
                Assert.Equal(SimulatorStates.Stopped, simulator.SimulatorStatus.SimulatorState);
                ListBox states = window.Get<ListBox>("listBoxStanjaPosljeBrisanja");
                Assert.Equal(2, states.Items.Count);
                states.SelectedIndex = 1;
                Assert.Equal(afterRegion, simulator.CustomComputerList.Count(pc => pc.IsAlive));
                states.SelectedIndex = 0;
                Assert.All(simulator.CustomComputerList, pc => Assert.True(pc.IsAlive));
                window.Click("buttonVracanjeStanjaZatvori");
                Assert.Equal(SimulatorStates.Running, simulator.SimulatorStatus.SimulatorState);
                Assert.True(window.Get<ToolStripMenuItem>("mnuDeleteRegion").Enabled);

                // Cancelled as its Yes does, the next simulation has no undo states of this one.
                window.Call("Terminate");
                window.Call("EnableGroup", Enum.Parse(typeof(frmGUI).GetMethod("EnableGroup", BindingFlags.Instance | BindingFlags.NonPublic).GetParameters()[0].ParameterType, "ProgramStart"));
                Start(window, 60);
                window.Click("vratiStanjePrijeBrisanjaToolStripMenuItem");
                Assert.Empty(states.Items);
            });
        }

        [Fact]
        public void ViewsZoomBoldAndShowCurrentScreenChangeWhatIsDrawn()
        {
            InWindow(window =>
            {
                GenericSimulator simulator = Start(window, 60);
                Size wall = simulator.SimulatorStatus.Environment.WallSize;
                int gradient = Apart(simulator, 7), shown = Apart(simulator, 12);
                Invade(window, "Gradient field", gradient);
                Invade(window, "Pulsator", Apart(simulator, 30));
                Assert.True(Window.Until(() => simulator.CustomComputerList[shown].PaintableComputer.LocalHomepage.Count > 0));
                window.Click("mnuStartStop");
                ToolStripMenuItem views = window.Get<ToolStripMenuItem>("mnuViewTypes");
                List<ToolStripMenuItem> fragmentViews = views.DropDownItems.OfType<ToolStripMenuItem>().Where(item => item.Tag is FriendlyType).ToList();
                Assert.Equal(new[] { "Gradient field", "Pulsator" }, fragmentViews.Select(item => item.Text));
                Assert.True(fragmentViews[1].Checked);
                fragmentViews[0].PerformClick();
                Assert.False(fragmentViews[1].Checked);
                Assert.Equal(((FriendlyType)fragmentViews[0].Tag).DefaultColorizer.ToString(), window.Get<FriendlyType>("internalColorizer").ToString());
                int expected = simulator.ColorizeHomepages(window.Get<FriendlyType>("internalColorizer"))[shown].ToArgb();
                Assert.True(Window.Until(() => Shown(window, simulator.CustomComputerList[shown].Location).ToArgb() == expected));

                window.Click("mnuDoShowScreen");
                window.Click("toolStripMenuItem8");
                Assert.Equal(2.0, window.Get<Visualize>("display").ZoomFactor);
                Assert.Equal(new Size(wall.Width * 2, wall.Height * 2), window.Get<Panel>("panDisplay").Size);
                Window.Pump(200);
                Assert.Equal(0, Shown(window, simulator.CustomComputerList[shown].Location).ToArgb());
                window.Click("mnuShowCurrentScreen");
                Assert.True(Window.Until(() => !window.Get<ToolStripMenuItem>("mnuShowCurrentScreen").Checked));
                Assert.Equal(expected, Shown(window, simulator.CustomComputerList[shown].Location).ToArgb());
                Assert.False(window.Get<ToolStripMenuItem>("mnuDoShowScreen").Checked);

                Point beside = simulator.CustomComputerList[gradient].Location + new Size(2, 0);
                window.Click("mnuDoShowScreen");
                Assert.True(Window.Until(() => Shown(window, beside).ToArgb() != Color.Black.ToArgb()));
                window.Click("mnuBoldSensorsAndPortals");
                Assert.True(Window.Until(() => Shown(window, beside).ToArgb() == Color.Black.ToArgb()));
            });
        }

        [Fact]
        public void ScreenShotSavesTheDisplayBesideTheProgram()
        {
            InWindow(window =>
            {
                GenericSimulator simulator = Start(window, 60);
                string folder = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "ScreenShots");
                string[] before = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
                window.Click("mnuScreenShot");
                string shot = Directory.GetFiles(folder).Except(before).Single();
                try
                {
                    using (Bitmap saved = new Bitmap(shot))
                    {
                        Assert.Equal(simulator.SimulatorStatus.Environment.WallSize, saved.Size);
                    }
                }
                finally
                {
                    File.Delete(shot);
                    if (before.Length == 0)
                    {
                        Directory.Delete(folder);
                    }
                }
            });
        }

        [Fact]
        public void AviExportWritesAFrameForEachFrameShown()
        {
            string avi = Path.Combine(Path.GetTempPath(), "standard-gui-test.avi");
            Func<int> frames = delegate
            {
                using (BinaryReader file = new BinaryReader(new FileStream(avi, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    file.BaseStream.Seek(48, SeekOrigin.Begin);
                    return file.ReadInt32();
                }
            };
            try
            {
                InWindow(window =>
                {
                    window.Get<TextBox>("txtAVIOut").Text = avi;
                    Start(window, 60);
                    Assert.True(Window.Until(() => File.Exists(avi) && new FileInfo(avi).Length > 0 && frames() >= 8));
                    int shown = frames();
                    Assert.Equal(0, shown % 4);
                    Assert.True(Window.Until(() => frames() > shown));
                });
                Assert.Equal("idx1", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(avi).Skip((int)new FileInfo(avi).Length - 8 - 16 * frames()).Take(4).ToArray()));
            }
            finally
            {
                File.Delete(avi);
            }
        }

        [Fact]
        public void AboutAndCancelSimulationWhichTheWindowWaitsForBeforeClosing()
        {
            InWindow(window =>
            {
                string shown = null;
                Window.Answer<frmAbout>(about => { shown = about.Text; about.Close(); });
                window.Click("mnuAbout");
                Assert.Equal("O programu", shown);

                Start(window, 60);
                window.Form.Close();
                Assert.True(window.Form.Visible);
                Window.AnswerMessage(DialogResult.No);
                window.Click("mnuCancelSimulation");
                Assert.Equal(SimulatorStates.Running, Simulator(window).SimulatorStatus.SimulatorState);
                Window.AnswerMessage(DialogResult.Yes);
                window.Click("mnuCancelSimulation");
                Assert.Null(Simulator(window));
                Assert.True(window.Get<ToolStripMenuItem>("mnuNewSimulation").Enabled);
                Assert.False(window.Get<ToolStripMenuItem>("mnuStartStop").Enabled);
            });
        }
    }
}
