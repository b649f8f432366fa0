/*
 * Drives the simulator. It loads and saves the engine settings as XML, queries the simulator
 * state, runs, pauses and steps it, creates and initializes it, and adds computers at a clicked
 * point. simulationWorker_DoWork is the background render loop: about every 20 ms it fetches
 * computer colors, fetches completeComputerDataList again when needed, draws a frame into the
 * buffer under displaySyncRoot, copies it to the display, and asks each debug visualizer to
 * refresh. The state checks wrap each remote call. A socket or remoting failure stops the refresh
 * timer, sets Program.simulator to null and goes to Program.HandleIrrecoverableRemotingException,
 * while any other failure is logged and counts as false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using PaintableSimulator.Engine;
using PaintableSimulator.SmartClient.Resources;

namespace PaintableSimulator.SmartClient
{
    public partial class SimulatorClient : Form
    {
        /// <summary>
        /// Settings shown in the property grid and handed to the simulator at initialization. The
        /// constructor loads them, and InitializeSimulator saves them.
        /// </summary>
        private EngineSettings engineSettings;

        /// <summary>
        /// Per-computer colors from the last ColorizeHomepages call, matched to
        /// completeComputerDataList by index. DrawVisualisationData draws nothing while the two
        /// counts differ.
        /// </summary>
        private List<Color> computerColors;
        /// <summary>
        /// The client's copy of the simulator's computers. The render loop, the delete tools and
        /// housekeeping write it. Drawing and hit tests read it. Its indices are the ones passed to
        /// InvadeComputer, GetComputer and DisableComputers.
        /// </summary>
        private List<SimpleComputerInfo> completeComputerDataList;

        /// <summary>
        /// Created by InitializeSimulatorControl. addComputer_Click attaches it to MouseDown, and
        /// AddComputer_MouseClick removes it on the first press.
        /// </summary>
        private MouseEventHandler addComputerMouseClick;

        /// <summary>
        /// Seeded with the current second, a value from 0 to 59. It picks the computers for the 10%
        /// and 30% removals.
        /// </summary>
        private Random rnd = new Random(DateTime.Now.Second);

        /// <summary>
        /// displaySyncRoot is held by the render loop, the Paint handler and the delete tools while
        /// they draw or replace the computer list. debugSyncRoot is held while debugVisualisers is
        /// walked or changed.
        /// </summary>
        private object displaySyncRoot = new object();
        private object debugSyncRoot = new object();

        private void InitializeSimulatorControl()
        {
            addComputerMouseClick = new MouseEventHandler(AddComputer_MouseClick);
        }

        /// <summary>
        /// Writes engineSettings to SavedSimulationSettings.xml in the working directory, replacing
        /// any earlier file. LoadEngineSettings reads the same path.
        /// </summary>
        private void SaveEngineSettings()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(EngineSettings));
            StreamWriter writer = File.CreateText("SavedSimulationSettings.xml");
            serializer.Serialize(writer, engineSettings);
            writer.Close();
        }

        /// <summary>
        /// Returns the saved settings when the file exists. Otherwise it returns defaults with a 5
        /// by 4 wall ratio and below-normal simulator thread priority. The reader prohibits DTDs
        /// and has no XmlResolver, so no external entities are fetched. A file that yields null or
        /// another type gives new EngineSettings without those two defaults.
        /// </summary>
        private EngineSettings LoadEngineSettings()
        {
            if (File.Exists("SavedSimulationSettings.xml"))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(EngineSettings));
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;

                using (StreamReader reader = File.OpenText("SavedSimulationSettings.xml"))
                using (XmlReader xmlReader = XmlReader.Create(reader, readerSettings))
                {
                    object settings = serializer.Deserialize(xmlReader);

                    if (settings == null || !(settings is EngineSettings))
                    {
                        return new EngineSettings();
                    }

                    return (EngineSettings)settings;
                }
            }

            EngineSettings defaultSettings = new EngineSettings();
            defaultSettings.WallSizeRatio = new Size(5, 4);
            defaultSettings.SimulatorThreadPriority = ThreadPriority.BelowNormal;
            return defaultSettings;
        }

        /// <summary>
        /// One-shot handler attached to MouseDown by addComputer_Click. It detaches itself at once,
        /// so only one computer is added per arm. It then pauses a running simulation and adds the
        /// selected type at the pressed world point. For a sensor type, the colorizer switches to
        /// the type's default unless it is locked.
        /// </summary>
        private void AddComputer_MouseClick(object sender, MouseEventArgs e)
        {
            simulatorDisplay.MouseDown -= addComputerMouseClick;
            simulatorDisplay.Cursor = Cursors.Default;

            if (IsSimulatorDataAvailable() && computersList.SelectedItem != null)
            {
                if (IsSimulatorRunning())
                {
                    PerformHousekeeping(HousekeepingAction.StopSimulation);
                }

                Point location = TransformCoordinatePageToWorld(e.Location);
                FriendlyType computerType = (FriendlyType)computersList.SelectedItem;

                Program.simulator.AddComputer((Type)computerType, location);

                if (computerType.IsSensor && !lockColorizer.Checked)
                {
                    homepageColorizers.SelectedItem = computerType.DefaultColorizer;
                }
            }
        }

        /// <summary>
        /// Runs on the BackgroundWorker thread until cancellation is requested, by
        /// PerformHousekeeping, by form closing or by its own error handling. Nothing is drawn
        /// until initialization, because each pass first checks IsSimulatorDataAvailable.
        /// </summary>
        private void simulationWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<Color> colors = null;

            while (!simulationWorker.CancellationPending)
            {
                // The 20 ms sleep limits the loop to about 50 frames a second, plus the time the
                // remote calls take.
                Thread.Sleep(20);

                if (simulationWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                if (IsSimulatorDataAvailable())
                {
                    lock (displaySyncRoot)
                    {
                        if (Program.EnableRemoting)
                        {
                            // Under remoting, the full list is fetched again about every 10
                            // seconds, in addition to the fetch below that follows a change in
                            // count.
                            TimeSpan sinceRefresh = DateTime.Now.Subtract(completeDataRefreshTimer);
                            if (sinceRefresh.TotalSeconds >= 10)
                            {
                                completeComputerDataList = Program.simulator.ComputerList;
                                completeDataRefreshTimer = DateTime.Now;
                            }
                        }

                        try
                        {
                            // Colors are requested for the colorizer chosen in homepageColorizers.
                            // displayInfo.ColorizerType may be null when none is chosen.
                            colors = Program.simulator.ColorizeHomepages(displayInfo.ColorizerType);

                            // A change in the number of colors means computers were added or
                            // removed, so the list is fetched again at once to keep indices
                            // aligned; so is a list cleared by a new initialization.
                            if (Program.EnableRemoting && (completeComputerDataList == null || colors.Count != completeComputerDataList.Count))
                            {
                                completeComputerDataList = Program.simulator.ComputerList;
                            }
                        }
                        catch (RemotingException ex)
                        {
                            // Stops the refresh timer and asks this loop to stop before handing
                            // the failure on. The loop ends at its next cancellation check.
                            userInterfaceRefreshTimer.Enabled = false;
                            simulationWorker.CancelAsync();
                            Program.HandleIrrecoverableRemotingException(ex);
                        }
                        catch (SocketException ex)
                        {
                            userInterfaceRefreshTimer.Enabled = false;
                            simulationWorker.CancelAsync();
                            Program.HandleIrrecoverableRemotingException(ex);
                        }
                        catch (Exception ex)
                        {
                            if (Program.log.IsErrorEnabled)
                                Program.log.Error("Error:", ex);
                            simulationWorker.CancelAsync();
                        }

                        // After a failure, colors still holds the previous pass's list, so the
                        // last good palette stays on screen.
                        if (colors != null)
                        {
                            computerColors = colors;
                        }

                        try
                        {
                            // The frame is built in displayInfo.Buffer and copied to the display
                            // with one DrawImage, so the layers never appear on screen one at a
                            // time. The layers are, in order: the computers, which also set the
                            // view transform, then the debug marks, the highlight and the
                            // selector. Any drawing failure skips that frame.
                            using (Graphics bufferGraphics = Graphics.FromImage(displayInfo.Buffer))
                            {
                                bufferGraphics.Clear(Color.Black);
                                DrawVisualisationData(bufferGraphics);
                                DrawDebugData(bufferGraphics);
                                DrawHighlightedComputer(bufferGraphics);
                                DrawSelector(bufferGraphics);
                            }

                            using (Graphics displayGraphics = simulatorDisplay.CreateGraphics())
                            {
                                displayGraphics.DrawImage(displayInfo.Buffer, new Point(0, 0));
                            }
                        }
                        catch { }
                    }

                    // Visualizers are refreshed only while the simulator is not in the Stopped
                    // state. BeginInvoke queues RefreshDebugInfo on the thread that owns each
                    // visualizer's window instead of running it on this worker.
                    if (!IsSimulatorPaused())
                    {
                        lock (debugSyncRoot)
                        {
                            for (int i = debugVisualisers.Count - 1; i >= 0; i--)
                            {
                                DebugVisualizer visualizer = debugVisualisers[i];
                                if (visualizer != null)
                                {
                                    visualizer.BeginInvoke(new DebugVisualizer.RefreshDebugInfoHandler(visualizer.RefreshDebugInfo));
                                }
                            }
                        }
                    }
                }
            }

            // Marks the result as cancelled when the loop ended because cancellation was
            // requested.
            if (simulationWorker.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// True once the simulator exists and has left the Created and None states, that is, after
        /// initialization. Each SimulatorStatus read is a separate call to the simulator.
        /// </summary>
        private bool IsSimulatorDataAvailable()
        {
            try
            {
                return Program.simulator != null
                    && Program.simulator.SimulatorStatus.SimulatorState != SimulatorStates.Created
                    && Program.simulator.SimulatorStatus.SimulatorState != SimulatorStates.None;
            }
            catch (SocketException e)
            {
                userInterfaceRefreshTimer.Enabled = false;
                Program.simulator = null;
                Program.HandleIrrecoverableRemotingException(e);
            }
            catch (RemotingException e)
            {
                userInterfaceRefreshTimer.Enabled = false;
                Program.simulator = null;
                Program.HandleIrrecoverableRemotingException(e);
            }
            catch (Exception e)
            {
                if (Program.log.IsErrorEnabled)
                {
                    Program.log.ErrorFormat(UserMessages.ErrorIn, "IsSimulatorDataAvailable() - " + e.ToString());
                }
            }
            return false;
        }

        /// <summary>
        /// True in the Stopped and ReadyToRun states, which are the states from which RunSimulation
        /// calls Run.
        /// </summary>
        private bool IsSimulatorReadyToRun()
        {
            try
            {
                return Program.simulator != null
                    && (Program.simulator.SimulatorStatus.SimulatorState == SimulatorStates.Stopped
                        || Program.simulator.SimulatorStatus.SimulatorState == SimulatorStates.ReadyToRun
                        || Program.simulator.SimulatorStatus.SimulatorState == SimulatorStates.Stopped);
            }
            catch (SocketException e)
            {
                userInterfaceRefreshTimer.Enabled = false;
                Program.simulator = null;
                Program.HandleIrrecoverableRemotingException(e);
            }
            catch (RemotingException e)
            {
                userInterfaceRefreshTimer.Enabled = false;
                Program.simulator = null;
                Program.HandleIrrecoverableRemotingException(e);
            }
            catch (Exception e)
            {
                if (Program.log.IsErrorEnabled)
                {
                    Program.log.ErrorFormat(UserMessages.ErrorIn, "IsSimulatorReadyToRun() - " + e.ToString());
                }
            }
            return false;
        }

        /// <summary>
        /// True only in the Running state. The delete and add tools use it to pause the simulation
        /// before they change computers.
        /// </summary>
        private bool IsSimulatorRunning()
        {
            try
            {
                return Program.simulator != null
                    && Program.simulator.SimulatorStatus.SimulatorState == SimulatorStates.Running;
            }
            catch (SocketException e)
            {
                userInterfaceRefreshTimer.Enabled = false;
                Program.simulator = null;
                Program.HandleIrrecoverableRemotingException(e);
            }
            catch (RemotingException e)
            {
                userInterfaceRefreshTimer.Enabled = false;
                Program.simulator = null;
                Program.HandleIrrecoverableRemotingException(e);
            }
            catch (Exception e)
            {
                if (Program.log.IsErrorEnabled)
                {
                    Program.log.ErrorFormat(UserMessages.ErrorIn, "IsSimulatorRunning() - " + e.ToString());
                }
            }
            return false;
        }

        /// <summary>
        /// In this client, paused means the Stopped state. Several handlers also use this check to
        /// repaint the display themselves.
        /// </summary>
        private bool IsSimulatorPaused()
        {
            try
            {
                return Program.simulator != null
                    && Program.simulator.SimulatorStatus.SimulatorState == SimulatorStates.Stopped;
            }
            catch (SocketException e)
            {
                userInterfaceRefreshTimer.Enabled = false;
                Program.simulator = null;
                Program.HandleIrrecoverableRemotingException(e);
            }
            catch (RemotingException e)
            {
                userInterfaceRefreshTimer.Enabled = false;
                Program.simulator = null;
                Program.HandleIrrecoverableRemotingException(e);
            }
            catch (Exception e)
            {
                if (Program.log.IsErrorEnabled)
                {
                    Program.log.ErrorFormat(UserMessages.ErrorIn, "IsSimulatorPause() - " + e.ToString());
                }
            }
            return false;
        }

        /// <summary>
        /// Steps only while paused. A failure other than a socket or remoting failure is ignored
        /// without logging, unlike in the other commands.
        /// </summary>
        private void StepSimulation()
        {
            if (IsSimulatorPaused())
            {
                try
                {
                    Program.simulator.Step();
                }
                catch (SocketException e)
                {
                    userInterfaceRefreshTimer.Enabled = false;
                    Program.simulator = null;
                    Program.HandleIrrecoverableRemotingException(e);
                }
                catch (RemotingException e)
                {
                    userInterfaceRefreshTimer.Enabled = false;
                    Program.simulator = null;
                    Program.HandleIrrecoverableRemotingException(e);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Calls Stop only while the simulator reports Running. PerformHousekeeping then checks
        /// IsSimulatorPaused before it changes the controls.
        /// </summary>
        private void PauseSimulation()
        {
            if (IsSimulatorRunning())
            {
                try
                {
                    Program.simulator.Stop();
                }
                catch (SocketException e)
                {
                    userInterfaceRefreshTimer.Enabled = false;
                    Program.simulator = null;
                    Program.HandleIrrecoverableRemotingException(e);
                }
                catch (RemotingException e)
                {
                    userInterfaceRefreshTimer.Enabled = false;
                    Program.simulator = null;
                    Program.HandleIrrecoverableRemotingException(e);
                }
                catch (Exception e)
                {
                    if (Program.log.IsErrorEnabled)
                    {
                        Program.log.ErrorFormat(UserMessages.ErrorIn, "PauseSimulation() - " + e.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Calls Run only from the Stopped or ReadyToRun state. PerformHousekeeping then checks
        /// IsSimulatorRunning before it changes the controls.
        /// </summary>
        private void RunSimulation()
        {
            if (IsSimulatorReadyToRun())
            {
                try
                {
                    Program.simulator.Run();
                }
                catch (SocketException e)
                {
                    userInterfaceRefreshTimer.Enabled = false;
                    Program.simulator = null;
                    Program.HandleIrrecoverableRemotingException(e);
                }
                catch (RemotingException e)
                {
                    userInterfaceRefreshTimer.Enabled = false;
                    Program.simulator = null;
                    Program.HandleIrrecoverableRemotingException(e);
                }
                catch (Exception e)
                {
                    if (Program.log.IsErrorEnabled)
                    {
                        Program.log.ErrorFormat(UserMessages.ErrorIn, "RunSimulator() - " + e.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Clears the local list and colors, hands engineSettings to the simulator and initializes
        /// it with the type chosen in paintableComputers. If either call throws, SaveEngineSettings
        /// is skipped and the exception reaches PerformHousekeeping's handler.
        /// </summary>
        private void InitializeSimulator()
        {
            completeComputerDataList = null;
            computerColors = null;

            FriendlyType computerType = (FriendlyType)paintableComputers.SelectedItem;

            Program.simulator.SimulationSettings = engineSettings;
            Program.simulator.InitializeSimulator((Type)computerType);

            if (computerType.IsSensor)
            {
                homepageColorizers.SelectedItem = computerType.DefaultColorizer;
            }

            // displayInfo is filled only after this returns, so PerformHousekeeping calls
            // RecalculateScrollBarLimits again once the wall size and client size are set.
            RecalculateScrollBarLimits();
            SaveEngineSettings();
        }

        /// <summary>
        /// Stops and terminates any existing simulator, then creates a remote one through
        /// Program.Factory or a local RemoteSimulator. On success the settings grid shows
        /// engineSettings. After a remoting or socket failure Program.simulator is null, and
        /// PerformHousekeeping responds by closing the form.
        /// </summary>
        private void CreateNewSimulator()
        {
            try
            {
                if (Program.simulator != null)
                {
                    Program.simulator.Stop();
                    Program.simulator.Terminate();
                    Program.simulator = null;
                }

                if (Program.EnableRemoting)
                {
                    Program.simulator = Program.Factory.CreateSimulator(Program.ServerIP, Program.ClientId);
                }
                else
                {
                    Program.simulator = new RemoteSimulator();
                }
            }
            catch (RemotingException e)
            {
                userInterfaceRefreshTimer.Enabled = false;
                Program.simulator = null;
                Program.HandleIrrecoverableRemotingException(e);
                return;
            }
            catch (SocketException e)
            {
                // Like the remoting branch, this one returns before the settings grid is turned
                // on.
                userInterfaceRefreshTimer.Enabled = false;
                Program.simulator = null;
                Program.HandleIrrecoverableRemotingException(e);
                return;
            }
            catch (Exception e)
            {
                if (Program.log.IsErrorEnabled)
                {
                    Program.log.ErrorFormat(UserMessages.ErrorIn, "CreateNewSimulator() - " + e.ToString());
                }
                MessageBox.Show(UserMessages.CreateSimulatorError);
                return;
            }

            simulatorProperties.Enabled = true;
            simulatorProperties.SelectedObject = engineSettings;
            simulatorProperties.Select();
        }
    }
}
