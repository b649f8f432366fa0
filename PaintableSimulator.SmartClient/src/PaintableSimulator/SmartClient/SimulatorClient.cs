/*
 * Main form of the client. It holds the view state, routes toolbar and menu commands through
 * PerformHousekeeping, draws the computers with pan and zoom, and offers three delete tools plus
 * random 10% and 30% removals. The handlers run on the UI thread, while simulationWorker_DoWork
 * draws into the same buffer from a background thread under displaySyncRoot. DrawVisualisationData
 * and TransformCoordinatePageToWorld build the same translate-and-scale from displayInfo, so a
 * click maps back to the world point where a computer was drawn. Each delete tool is a mode that
 * installs its own handlers and finally passes indices into completeComputerDataList to
 * DisableComputers, after calling SpremanjeStanjaZaNaknadniUndo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Resources;
using System.Runtime.Remoting;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml.Serialization;
using NJFLib.Controls;
using PaintableSimulator.Engine;
using PaintableSimulator.Engine.PaintableComputers;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;
using PaintableSimulator.ServerInterface;
using PaintableSimulator.SmartClient.Logging;

namespace PaintableSimulator.SmartClient
{
    public partial class SimulatorClient : Form
    {
        #region Private Fields

        /// <summary>
        /// View state shared by drawing, the scroll bars and coordinate mapping: the frame buffer,
        /// the chosen colorizer, the zoom, the display's client size, the simulated wall size and
        /// the pan offset taken from the scroll bars.
        /// </summary>
        private class DisplayInfo
        {
            /// <summary>
            /// Replaced on resize and on initialization with a bitmap of the display's client size.
            /// </summary>
            public Bitmap Buffer;
            public FriendlyType ColorizerType;
            /// <summary>
            /// 1.0 means 100%. It is set from the zoom combobox through ScaleFactor and set to 1 at
            /// initialization.
            /// </summary>
            public float ScaleFactor;
            public Size ClientSize;
            public Size WallSize;
            /// <summary>
            /// Pan in scaled pixels. It is copied from the scroll bars by displayScroll_Changed and
            /// displayScroll_Scroll.
            /// </summary>
            public Point DisplayOffset;
        }

        /// <summary>
        /// A single instance for the form's lifetime. Its fields are written on the UI thread and
        /// read by the render loop.
        /// </summary>
        private DisplayInfo displayInfo = new DisplayInfo();

        /// <summary>
        /// The commands PerformHousekeeping dispatches. StopSimulation pauses through
        /// PauseSimulation and does not terminate anything.
        /// </summary>
        private enum HousekeepingAction
        {
            CreateNewSimulator,
            InitializeSimulator,
            RunSimulation,
            StopSimulation,
            StepSimulation
        }

        //----------------------------------------
        // Delete selectors
        //----------------------------------------

        //----------------------------------------
        // Round selector
        //----------------------------------------

        // For managing the delete selector of the simulator.
        private enum SelectorType
        {
            Round,
            Square,
            Polygon
        }

        /// <summary>
        /// True while a delete tool's overlay should be drawn. DrawSelector tests it before drawing
        /// anything.
        /// </summary>
        private bool selectorEnabled;
        private SelectorType selectorType;

        /// <summary>
        /// Delegates for the split button's own Click. Each tool handler swaps in its own delegate,
        /// so pressing deleteComputers repeats the tool chosen last.
        /// </summary>
        EventHandler roundSelectorButton, squareSelectorButton, polygonSelectorButton, remove10PercentButton, remove30PercentButton;

        /// <summary>
        /// Latest cursor position in world coordinates: the round tool's current centre, or the far
        /// corner of the rectangle.
        /// </summary>
        private Point selectorCurrentPoint = Point.Empty;

        // radius in screen pixels
        private uint roundSelectorRadius = 20;

        /// <summary>
        /// True while the mouse button is held with the round tool. During that time every move
        /// adds a centre and the radius is frozen.
        /// </summary>
        private bool roundSelectorContinuous;
        private MouseEventHandler roundSelectorMouseWheel;
        private MouseEventHandler roundSelectorMouseMove;
        private MouseEventHandler roundSelectorMouseDown;
        private MouseEventHandler roundSelectorMouseUp;
        private KeyEventHandler roundSelectorKeyDown;

        /// <summary>
        /// Indices of the computers within the radius of any centre collected in the current drag.
        /// roundSelectorCenterPoints keeps the centres so DrawSelector can show them.
        /// </summary>
        private List<int> roundSelectorIndices = new List<int>();
        private List<Point> roundSelectorCenterPoints = new List<Point>();

        //----------------------------------------
        // Square selector
        //----------------------------------------

        private bool squareSelectorDragging;
        /// <summary>
        /// Corner where the rectangle drag began, in world coordinates.
        /// </summary>
        private Point squareSelectorStartPoint = Point.Empty;

        private MouseEventHandler squareSelectorMouseMove;
        private MouseEventHandler squareSelectorMouseDown;
        private MouseEventHandler squareSelectorMouseUp;
        private KeyEventHandler squareSelectorKeyDown;



        //----------------------------------------
        // Polygon selector
        //----------------------------------------

        private List<Point> polygonSelectorPoints = new List<Point>();

        private KeyEventHandler polygonSelectorKeyDown;
        private MouseEventHandler polygonSelectorMouseDown;

        #endregion

        /// <summary>
        /// The settings are loaded before InitializeComponent builds the controls. The rest of the
        /// setup waits for SimulatorClient_Load.
        /// </summary>
        public SimulatorClient()
        {
            engineSettings = LoadEngineSettings();

            InitializeComponent();


        }

        #region Utility methods

        /// <summary>
        /// Creates every handler delegate before the refresh timer starts, because the mode
        /// switches attach and detach these fields. TextBoxAppender.OutputTextBox sends log output
        /// to logLister.
        /// </summary>
        private void SimulatorClient_Load(object sender, EventArgs e)
        {
            InitializeInfoDisplay();
            InitializeProcessFragments();
            InitializeDebugger();

            InitializeDeleteSelectors();

            roundSelectorButton = new EventHandler(roundEraserToolStripMenuItem_Click);
            squareSelectorButton = new EventHandler(rectangleEraserToolStripMenuItem_Click);
            polygonSelectorButton = new EventHandler(polygonalEraserToolStripMenuItem_Click);

            remove10PercentButton = new EventHandler(remove10Percent_Click);
            remove30PercentButton = new EventHandler(remove30Percent_Click);

            InitializeSimulatorControl();

            userInterfaceRefreshTimer.Enabled = true;

            // These styles are set on the form. simulatorDisplay is painted through
            // simulatorDisplay_Paint and the render loop's buffer copy.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            TextBoxAppender.OutputTextBox = logLister;

            
        }

        /// <summary>
        /// Each toolbar and menu command shows a wait cursor around a synchronous housekeeping
        /// call, so the cursor covers the whole call to the simulator.
        /// </summary>
        private void newSimulation_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            PerformHousekeeping(HousekeepingAction.CreateNewSimulator);
            this.Cursor = Cursors.Default;
        }

        private void initializeSimulation_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            PerformHousekeeping(HousekeepingAction.InitializeSimulator);
            this.Cursor = Cursors.Default;
        }

        private void runSimulation_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            PerformHousekeeping(HousekeepingAction.RunSimulation);
            this.Cursor = Cursors.Default;
        }

        private void pauseSimulation_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            PerformHousekeeping(HousekeepingAction.StopSimulation);
            this.Cursor = Cursors.Default;
        }

        private void stepSimulation_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            PerformHousekeeping(HousekeepingAction.StepSimulation);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Central dispatcher that runs the simulator command for action and sets the enabled state
        /// of the matching controls. Remoting and socket failures go to
        /// Program.HandleIrrecoverableRemotingException. Any other failure is logged. In both cases
        /// the control updates left in that case are skipped.
        /// </summary>
        private void PerformHousekeeping(HousekeepingAction action)
        {
            try
            {
                switch (action)
                {
                    case HousekeepingAction.CreateNewSimulator:
                        // Mono's TextBox fails to clear while text is selected, so the selection
                        // goes first.
                        logLister.Select(0, 0);
                        logLister.Text = "";
                        // Asks the render loop to stop before the old simulator is replaced. The
                        // InitializeSimulator case waits until the loop has ended before starting
                        // it again.
                        simulationWorker.CancelAsync();
                        // Closing the visualizers under debugSyncRoot keeps the render loop from
                        // walking debugVisualisers while entries are removed.
                        lock (debugSyncRoot)
                        {
                            DisableDebugger();
                        }

                        additionalTab.Enabled = false;

                        CreateNewSimulator();
                        // A null simulator means creation failed, so the form is asked to close.
                        if (Program.simulator == null)
                        {
                            Close();
                        }


                        displayControl.Enabled = false;

                        displayHorizontalScroll.Enabled = false;
                        displayVerticalScroll.Enabled = false;

                        #region Housekeeping
                        homepageColorizers.Items.Clear();
                        homepageColorizers.Text = "";
                        ScanProcesFragments(processFragmentTree);
                        paintableComputers.Enabled = true;

                        initializeSimulation.Enabled = true;
                        runSimulation.Enabled = false;
                        pauseSimulation.Enabled = false;
                        stepSimulation.Enabled = false;

                        zoomSelection.SelectedItem = "100%";

                        processFragmentProperties.SelectedObject = null;

                        processFragmentInitialization.Visible = false;

                        processFragmentTree.SelectedNode = null;

                        initializeSimulatorToolStripMenuItem.Enabled = true;

                        paintableComputers.Items.Clear();
                        computersList.Items.Clear();

                        // The same plugin types fill the initialization combobox and the
                        // add-computer list, so a type can be both the base type and one that is
                        // added later.
                        FriendlyType[] computerTypes = Program.simulator.Plugins.ValidPaintableComputers.ToArray();
                        this.paintableComputers.Items.AddRange(computerTypes);
                        computersList.Items.AddRange(computerTypes);
                        #endregion
                        // The selection takes effect only if FriendlyType's equality makes this
                        // new instance match the listed item that wraps GenericPaintableComputer.
                        this.paintableComputers.SelectedItem = new FriendlyType
                            (typeof(GenericPaintableComputer));

                        // The first computer type is preselected for addComputer_Click.
                        computersList.SelectedIndex = 0;

                        homepageColorizers.Items.Clear();
                        homepageColorizers.Items.AddRange(Program.simulator.Plugins.ValidHomepageColorizers.ToArray());
                        homepageColorizers.SelectedItem = null;

                        feedersList.Items.Clear();
                        feedersList.Items.AddRange(Program.simulator.Plugins.ValidEnvironmentDataFeeders.ToArray());
                        feedersList.SelectedItem = null;

                        break;
                    case HousekeepingAction.InitializeSimulator:
                        // Initialization runs only from the Created state, so it cannot repeat
                        // until a new simulator is created.
                        if (Program.simulator == null || Program.simulator.SimulatorStatus.SimulatorState != SimulatorStates.Created)
                        {
                            return;
                        }

                        paintableComputers.Enabled = false;
                        simulatorProperties.Enabled = false;
                        InitializeSimulator();

                        // The view is sized from the simulator's wall and the current display at
                        // zoom 1. A new frame buffer is made before the render loop starts drawing
                        // into it.
                        displayInfo.WallSize = Program.simulator.SimulatorStatus.Environment.WallSize;
                        displayInfo.ClientSize = simulatorDisplay.ClientSize;
                        displayInfo.ScaleFactor = 1.0f;
                        displayInfo.Buffer = new Bitmap(displayInfo.ClientSize.Width, displayInfo.ClientSize.Height, PixelFormat.Format32bppArgb);
                        // Fetching the list here gives drawing and hit tests data before the
                        // render loop's first refresh.
                        completeComputerDataList = Program.simulator.ComputerList;
                        RecalculateScrollBarLimits();

                        // Spins until the previous worker has finished, since RunWorkerAsync
                        // throws while it is still busy; DoEvents lets its completion, which
                        // comes to this thread, be handled.
                        while (simulationWorker.IsBusy)
                        {
                            System.Windows.Forms.Application.DoEvents();
                        }

                        simulationWorker.RunWorkerAsync();

                        // After initialization only Run is offered. Pause and Step wait for the
                        // first run or pause, and Stop Debugger waits for the first visualizer.
                        initializeSimulation.Enabled = false;
                        runSimulation.Enabled = true;
                        selectComputerToDebug.Enabled = true;
                        selectComputerToolStripMenuItem.Enabled = true;
                        stopDebugger.Enabled = false;
                        stopDebuggerToolStripMenuItem.Enabled = false;

                        processFragmentsGroup.Enabled = true;

                        displayControl.Enabled = true;
                        initializeSimulatorToolStripMenuItem.Enabled = false;
                        runSimulationToolStripMenuItem.Enabled = true;

                        additionalTab.Enabled = true;
                        break;
                    case HousekeepingAction.RunSimulation:
                        RunSimulation();
                        // The controls change only if the simulator then reports Running, so a Run
                        // that did not start leaves them as they were.
                        if (IsSimulatorRunning())
                        {
                            initializeSimulation.Enabled = false;
                            runSimulation.Enabled = false;
                            pauseSimulation.Enabled = true;
                            stepSimulation.Enabled = false;

                            runSimulationToolStripMenuItem.Enabled = false;
                            stopSimulationToolStripMenuItem.Enabled = true;
                            stepSimulationToolStripMenuItem.Enabled = false;
                        }
                        break;
                    case HousekeepingAction.StopSimulation:
                        PauseSimulation();
                        // The controls change only if the simulator then reports Stopped.
                        if (IsSimulatorPaused())
                        {
                        initializeSimulation.Enabled = false;
                        runSimulation.Enabled = true;
                        pauseSimulation.Enabled = false;
                        stepSimulation.Enabled = true;

                        runSimulationToolStripMenuItem.Enabled = true;
                        stopSimulationToolStripMenuItem.Enabled = false;
                        stepSimulationToolStripMenuItem.Enabled = true;
                        }
                        break;
                    case HousekeepingAction.StepSimulation:
                        // Stepping changes no controls, and the state stays Stopped.
                        StepSimulation();
                        break;
                    
                }
            }
            catch (RemotingException e)
            {
                Program.HandleIrrecoverableRemotingException(e);
                return;
            }
            catch (SocketException e)
            {
                Program.HandleIrrecoverableRemotingException(e);
                return;
            }
            catch (Exception e)
            {
                if (Program.log.IsErrorEnabled)
                {
                    Program.log.Error(e);
                }
                return;
            }
        }

        /// <summary>
        /// ScaleFactor is updated even before initialization. The scroll limits need the wall size,
        /// which exists only once data are available.
        /// </summary>
        private void zoomSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            displayInfo.ScaleFactor = ScaleFactor();
            
            if (!IsSimulatorDataAvailable())
            {
                return;
            }
            RecalculateScrollBarLimits();
        }

        /// <summary>
        /// Typed text takes effect on every edit. Text that does not parse sets the zoom back to
        /// 100%, as ScaleFactor returns 1.0.
        /// </summary>
        private void zoomSelection_TextUpdate(object sender, EventArgs e)
        {
            displayInfo.ScaleFactor = ScaleFactor();

            if (!IsSimulatorDataAvailable())
            {
                return;
            }
            RecalculateScrollBarLimits();
        }

        /// <summary>
        /// The designer sets this timer to 500 ms, so the status strip is refreshed twice a second.
        /// </summary>
        private void userInterfaceRefreshTimer_Tick(object sender, EventArgs e)
        {
            RefreshSimulationInfo();
        }

        // If Colorizer is changed
        private void homepageColorizer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The render loop reads displayInfo.ColorizerType on its next frame. A null selection
            // passes null to ColorizeHomepages.
            if (homepageColorizers.SelectedItem != null)
            {
                displayInfo.ColorizerType = (FriendlyType)homepageColorizers.SelectedItem;
            }
            else
            {
                displayInfo.ColorizerType = null;
            }
        }

        // Abort the Run thread if the main form is closing
        private void SimulatorClient_FormClosing(object sender, FormClosingEventArgs e)
        {
                // Pauses the simulation, then cancels the render loop and waits for it so that it
                // does not draw on a form being torn down. The refresh timer is stopped after the
                // wait.
                PauseSimulation();

            simulationWorker.CancelAsync();

            // Wait for cancellation acceptance
            while (simulationWorker.IsBusy)
            {
                // DoEvents keeps the message loop running during the wait, so the worker's
                // completion can be handled on this thread.
                System.Windows.Forms.Application.DoEvents();
            }

            userInterfaceRefreshTimer.Enabled = false;

            // After PauseSimulation this is normally false. The housekeeping call runs only if the
            // simulator still reports Running.
            if (this.IsSimulatorRunning())
            {
                this.Cursor = Cursors.WaitCursor;
                PerformHousekeeping(HousekeepingAction.StopSimulation);
                this.Cursor = Cursors.Default;
            }
        }

        private void newSimulatorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            PerformHousekeeping(HousekeepingAction.CreateNewSimulator);
            this.Cursor = Cursors.Default;
        }

        private void initializeSimulatorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            PerformHousekeeping(HousekeepingAction.InitializeSimulator);
            this.Cursor = Cursors.Default;
        }

        private void runSimulationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            PerformHousekeeping(HousekeepingAction.RunSimulation);
            this.Cursor = Cursors.Default;
        }

        private void stopSimulationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            PerformHousekeeping(HousekeepingAction.StopSimulation);
            this.Cursor = Cursors.Default;
        }

        private void stepSimulationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            PerformHousekeeping(HousekeepingAction.StepSimulation);
            this.Cursor = Cursors.Default;
        }

        #endregion

        /// <summary>
        /// Draws the same layers in the same order as the render loop, onto the control's own
        /// Graphics. It holds displaySyncRoot so it does not interleave with the loop's frame.
        /// </summary>
        private void simulatorDisplay_Paint(object sender, PaintEventArgs e)
        {
            lock (displaySyncRoot)
            {
                this.DrawVisualisationData(e.Graphics);
                this.DrawDebugData(e.Graphics);
                this.DrawHighlightedComputer(e.Graphics);
                this.DrawSelector(e.Graphics);
            }
        }

        /// <summary>
        /// The menu check mirrors the splitter after toggling. collapsibleSplitter_ToggleChanged
        /// keeps it in step when the splitter is toggled directly.
        /// </summary>
        private void showLeftPanelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            collapsibleSplitter.ToggleState();
            showLeftPanelToolStripMenuItem.Checked = !collapsibleSplitter.IsCollapsed;
        }

        private void collapsibleSplitter_ToggleChanged(object sender, EventArgs e)
        {
            showLeftPanelToolStripMenuItem.Checked = !collapsibleSplitter.IsCollapsed;
        }

        /// <summary>
        /// The designer does not set CheckOnClick, so Checked is flipped here. While it is checked,
        /// loading a fragment or adding a sensor keeps the colorizer the user chose.
        /// </summary>
        private void lockColorizer_Click(object sender, EventArgs e)
        {
            lockColorizer.Checked = !lockColorizer.Checked;
        }

        /// <summary>
        /// KeyPreview is on, so the form sees these keys first. Ctrl+F and Ctrl+D open the process
        /// fragment and debug tabs, at indices 1 and 2 of simulationControlTabs.
        /// </summary>
        private void SimulatorClient_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.F)
            {
                simulationControlTabs.SelectedIndex = 1;
                e.SuppressKeyPress = true;
            }
            else if (e.Control && e.KeyCode == Keys.D)
            {
                simulationControlTabs.SelectedIndex = 2;
                e.SuppressKeyPress = true;
            }
        }




        #region DisableComputerTools


        /// <summary>
        /// Shared by the menu items and the split button. It closes the debugger, pauses a running
        /// simulation and starts the polygon tool. It then rewires the split button so its next
        /// press repeats this tool.
        /// </summary>
        private void polygonalEraserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The sender is deleteComputers only when this handler has been wired as the button's
            // repeat action. A Click raised while the drop-down arrow is pressed is ignored.
            if (sender == deleteComputers)
            {
                if (deleteComputers.DropDownButtonPressed)
                {
                    return;
                }
            }
            genericToolTip.SetToolTip(simulatorDisplay, "Left click to select polygon points, right click to delete the computers");
            DisableDebugger();
            if (IsSimulatorRunning())
            {
                PerformHousekeeping(HousekeepingAction.StopSimulation);
            }

            // EnablePolygonSelector closes the debugger again and detaches the other tools'
            // handlers before it installs its own.
            EnablePolygonSelector();

            // Remove all handles:
            deleteComputers.Click -= polygonSelectorButton;
            // Every tool delegate is removed, including ones that are not attached, so only the
            // single delegate added below remains.
            deleteComputers.Click -= squareSelectorButton;
            deleteComputers.Click -= roundSelectorButton;
            deleteComputers.Click -= remove10PercentButton;
            deleteComputers.Click -= remove30PercentButton;

            // And then...
            deleteComputers.Click += polygonSelectorButton;
        }

        /// <summary>
        /// Works like the polygon eraser, but starts the round tool and shows the resize keys as a
        /// tooltip.
        /// </summary>
        private void roundEraserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (sender == deleteComputers)
            {
                if (deleteComputers.DropDownButtonPressed)
                {
                    return;
                }
            }
            genericToolTip.SetToolTip(simulatorDisplay, "Press CTRL+UP to increase, or CTRL+DOWN to decrease the circle");
            DisableDebugger();
            if (IsSimulatorRunning())
            {
                PerformHousekeeping(HousekeepingAction.StopSimulation);
            }

            EnableRoundSelector();


            // Remove all handles:
            deleteComputers.Click -= polygonSelectorButton;
            deleteComputers.Click -= squareSelectorButton;
            deleteComputers.Click -= roundSelectorButton;
            deleteComputers.Click -= remove10PercentButton;
            deleteComputers.Click -= remove30PercentButton;

            // And then...
            deleteComputers.Click += roundSelectorButton;
        }

        /// <summary>
        /// Works like the polygon eraser, but starts the rectangle tool and sets the tooltip to a
        /// drag hint.
        /// </summary>
        private void rectangleEraserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (sender == deleteComputers)
            {
                if (deleteComputers.DropDownButtonPressed)
                {
                    return;
                }
            }
            genericToolTip.SetToolTip(simulatorDisplay, "Click and drag");
            DisableDebugger();
            if (IsSimulatorRunning())
            {
                PerformHousekeeping(HousekeepingAction.StopSimulation);
            }

            EnableSquareSelector();


            // Remove all handles:
            deleteComputers.Click -= polygonSelectorButton;
            deleteComputers.Click -= squareSelectorButton;
            deleteComputers.Click -= roundSelectorButton;
            deleteComputers.Click -= remove10PercentButton;
            deleteComputers.Click -= remove30PercentButton;

            // And then...
            deleteComputers.Click += squareSelectorButton;
        }

        /// <summary>
        /// Disables a random 10% of the computers, rounded down: 25 computers give 2, and fewer
        /// than 10 give none. It follows the same rewiring as the eraser tools, so the split button
        /// repeats the removal.
        /// </summary>
        private void remove10Percent_Click(object sender, EventArgs e)
        {
            if (sender == deleteComputers)
            {
                if (deleteComputers.DropDownButtonPressed)
                {
                    return;
                }
            }
            DisableDebugger();
            if (IsSimulatorRunning())
            {
                PerformHousekeeping(HousekeepingAction.StopSimulation);
            }


            // Remove all handles:
            deleteComputers.Click -= polygonSelectorButton;
            deleteComputers.Click -= squareSelectorButton;
            deleteComputers.Click -= roundSelectorButton;
            deleteComputers.Click -= remove10PercentButton;
            deleteComputers.Click -= remove30PercentButton;

            // And then...
            deleteComputers.Click += remove10PercentButton;


            int removeCount = (int)(completeComputerDataList.Count * 0.10);

            List<int> pronadjeni = new List<int>();
            // The loop finishes once removeCount distinct indices are found. This is always
            // possible because removeCount is smaller than the number of computers to choose from.
            for (int cntr = 0; cntr < removeCount; cntr++)
            {
                // Next(Count) returns 0 to Count - 1, so any computer can be chosen.
                int pronadjeni_broj=rnd.Next(completeComputerDataList.Count);


                // A repeated index undoes the step, so another draw replaces it.
                if (pronadjeni.Contains(pronadjeni_broj))
                    cntr--;
                else
                    pronadjeni.Add(pronadjeni_broj);
            }

            // Every DisableComputers call in this form is preceded by
            // SpremanjeStanjaZaNaknadniUndo.
            Program.simulator.SpremanjeStanjaZaNaknadniUndo();
            Program.simulator.DisableComputers(pronadjeni, true);

            // Only under remoting is the list fetched again here, as in the other delete paths.
            if (Program.EnableRemoting)
            {
                completeComputerDataList = Program.simulator.ComputerList;
            }
        }

        /// <summary>
        /// Works like remove10Percent_Click with 30%: 25 computers give 7, and fewer than 4 give
        /// none.
        /// </summary>
        private void remove30Percent_Click(object sender, EventArgs e)
        {
            if (sender == deleteComputers)
            {
                if (deleteComputers.DropDownButtonPressed)
                {
                    return;
                }
            }
            DisableDebugger();
            if (IsSimulatorRunning())
            {
                PerformHousekeeping(HousekeepingAction.StopSimulation);
            }

            // Remove all handles:
            deleteComputers.Click -= polygonSelectorButton;
            deleteComputers.Click -= squareSelectorButton;
            deleteComputers.Click -= roundSelectorButton;
            deleteComputers.Click -= remove10PercentButton;
            deleteComputers.Click -= remove30PercentButton;

            // And then...
            deleteComputers.Click += remove30PercentButton;


            int removeCount = (int)(completeComputerDataList.Count * 0.30);

            List<int> pronadjeni = new List<int>();
            for (int cntr = 0; cntr < removeCount; cntr++)
            {
                int pronadjeni_broj=rnd.Next(completeComputerDataList.Count);

                if (pronadjeni.Contains(pronadjeni_broj))
                    cntr--;
                else
                    pronadjeni.Add(pronadjeni_broj);
            }

            Program.simulator.SpremanjeStanjaZaNaknadniUndo();
            Program.simulator.DisableComputers(pronadjeni, true);

            if (Program.EnableRemoting)
            {
                completeComputerDataList = Program.simulator.ComputerList;
            }
        }

        /// <summary>
        /// Pauses a running simulation and registers the selected feeder type. Any failure shows a
        /// plain message and nothing is logged.
        /// </summary>
        private void registerEnvironmentFeeder_Click(object sender, EventArgs e)
        {
            if (IsSimulatorDataAvailable() && feedersList.SelectedItem != null)
            {
                if (IsSimulatorRunning())
                {
                    PerformHousekeeping(HousekeepingAction.StopSimulation);
                }
                try
                {
                    Program.simulator.RegisterEnvironmentDataFeed((Type)(FriendlyType)feedersList.SelectedItem);
                }
                catch
                {
                    MessageBox.Show("Failed");
                }
            }
        }


        #endregion


        #region AddComputerTools

        /// <summary>
        /// Arms AddComputer_MouseClick on MouseDown, so the next press on the display places the
        /// selected computer type.
        /// </summary>
        private void addComputer_Click(object sender, EventArgs e)
        {
            // If there is no computer to add
            if (!IsSimulatorDataAvailable() || computersList.SelectedItem == null)
            {
                return;
            }

            if (IsSimulatorRunning())
            {
                PerformHousekeeping(HousekeepingAction.StopSimulation);
            }
            simulatorDisplay.MouseDown += addComputerMouseClick;
            simulatorDisplay.Cursor = Cursors.Cross;
        }

        #endregion

        #region AboutBox
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox box = new AboutBox();
            box.ShowDialog();
        }
        #endregion

        /// <summary>
        /// Pauses a running simulation and asks the simulator to undo. The list is not fetched
        /// here, so under remoting it updates at the render loop's next count change or 10-second
        /// fetch.
        /// </summary>
        private void undoDeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsSimulatorRunning())
            {
                PerformHousekeeping(HousekeepingAction.StopSimulation);
            }

            Program.simulator.UndoDelete();
        }

        /// <summary>
        /// Returns the bounding square of a circle for the Ellipse calls. Example: center (100,50)
        /// with radius 3 gives x 97, y 47 and a size of 6 by 6.
        /// </summary>
        private Rectangle CreateCircleAroundPoint(Point center, uint radius)
        {
            int x = center.X - (int)radius;
            int y = center.Y - (int)radius;
            int width = 2 * (int)radius;
            int height = 2 * (int)radius;

            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// Sets the pan and zoom transform on graphics, clears it, and draws each computer as a dot
        /// of radius 3 in its color, over a yellow disk of radius 7 for portals. It draws nothing
        /// when there are no data or the color and computer lists are empty or differ in length,
        /// because colors are matched to computers by index. On success the transform stays on
        /// graphics for the layers drawn after it.
        /// </summary>
        private void DrawVisualisationData(Graphics graphics)
        {
            if (IsSimulatorDataAvailable())
            {
                if (this.computerColors == null || this.computerColors.Count == 0 ||
                    this.completeComputerDataList == null || this.completeComputerDataList.Count == 0 ||
                    this.completeComputerDataList.Count != this.computerColors.Count)
                {
                    return;
                }

                // sirina prozora skaliranog faktorom
                int scaledWindowWidth = (int)(displayInfo.WallSize.Width * displayInfo.ScaleFactor);
                int scaledWindowHeight = (int)(displayInfo.WallSize.Height * displayInfo.ScaleFactor);
                //razlika visine/sirine ekrana i skaliranog prozora
                int diffwidth = scaledWindowWidth - displayInfo.ClientSize.Width;
                int diffheight = scaledWindowHeight - displayInfo.ClientSize.Height;

                // pomjeraj u odnosu na donji lijevi cosak
                int moveX = -displayInfo.DisplayOffset.X - (diffwidth / 2);
                int moveY = -displayInfo.DisplayOffset.Y - (diffheight / 2);


                // Scaling applies first, then the shift, so screen = world × zoom + move. Example:
                // wall 1000 wide, zoom 2, display 800 wide and offset 0 give diffwidth 1200 and
                // moveX -600, so the wall's centre at world 500 lands at 1000 - 600 = 400, the
                // display's centre.
                graphics.TranslateTransform(moveX, moveY);
                graphics.ScaleTransform(displayInfo.ScaleFactor, displayInfo.ScaleFactor);

                // Clear fills the whole surface regardless of the transform, so the Paint path,
                // which has no earlier clear, also starts from black.
                graphics.Clear(Color.Black);

                for (int i = 0; i < completeComputerDataList.Count; i++)
                {
                    #region Rendering
                    // The portal disk is drawn first so the computer's own dot stays visible on
                    // top of it.
                    if (completeComputerDataList[i].IsPortal)
                    {
                        Rectangle rect = this.CreateCircleAroundPoint(completeComputerDataList[i].Location, 7);
                        Brush portalBrush = new SolidBrush(Color.FromArgb(200, Color.Yellow));
                        graphics.FillEllipse(portalBrush, rect);
                        portalBrush.Dispose();
                    }

                    Rectangle rect2 = this.CreateCircleAroundPoint(completeComputerDataList[i].Location, 3);
                    Brush b = new SolidBrush(this.computerColors[i]);
                    graphics.FillEllipse(b, rect2);
                    b.Dispose();
                    #endregion
                }
            }
        }

        /// <summary>
        /// Reads the zoom text as a percentage with an optional trailing %. Example: "150%" gives
        /// 1.5, "75" gives 0.75, and text that does not parse gives 1.0. float.Parse uses the
        /// current culture's number format.
        /// </summary>
        private float ScaleFactor()
        {
            string text = zoomSelection.Text;

            // remove % sign
            if (text.EndsWith("%"))
            {
                text = text.Substring(0, text.Length - 1);
            }

            float scale = 1.0f;

            try
            {
                scale = float.Parse(text) / 100;
            }
            catch { }

            return scale;
        }

        /// <summary>
        /// Each scroll bar covers a range centred on 0 that spans the excess of the zoomed wall
        /// over the display, half on each side. The bar is disabled and set to 0 when the wall
        /// fits. Example: wall 1000 wide, zoom 2 and display 800 wide leave an excess of 1200, so
        /// the range is -600 to 600.
        /// </summary>
        private void RecalculateScrollBarLimits()
        {
            int wantedWidth = (int)(displayInfo.WallSize.Width * displayInfo.ScaleFactor);
            int wantedHeight = (int)(displayInfo.WallSize.Height * displayInfo.ScaleFactor);

            int diffWidth = wantedWidth - displayInfo.ClientSize.Width;
            int diffHeight = wantedHeight - displayInfo.ClientSize.Height;

            if (diffWidth >= 0)
            {
                this.displayHorizontalScroll.Minimum = -diffWidth / 2;
                this.displayHorizontalScroll.Maximum = diffWidth / 2;
                this.displayHorizontalScroll.Enabled = true;
            }
            else
            {
                this.displayHorizontalScroll.Enabled = false;
            }

            if (diffHeight >= 0)
            {
                this.displayVerticalScroll.Minimum = -diffHeight / 2;
                this.displayVerticalScroll.Maximum = diffHeight / 2;
                this.displayVerticalScroll.Enabled = true;
            }
            else
            {
                this.displayVerticalScroll.Enabled = false;
            }

            if (diffWidth >= 0)
            {
                // The old value is multiplied by the new zoom only, and kept inside the new range.
                this.displayHorizontalScroll.Value = Math.Max(this.displayHorizontalScroll.Minimum, Math.Min(this.displayHorizontalScroll.Maximum, (int)(this.displayHorizontalScroll.Value * displayInfo.ScaleFactor)));
            }
            else
            {
                // A wall that fits leaves nothing to pan. Setting 0 resets DisplayOffset through
                // displayScroll_Changed when the value actually changes.
                this.displayHorizontalScroll.Value = 0;
            }

            if (diffHeight >= 0)
            {
                // The same rule applies vertically: a value of 100 at a new zoom of 2 becomes 200,
                // then it is clipped to the new range.
                this.displayVerticalScroll.Value = Math.Max(this.displayVerticalScroll.Minimum, Math.Min(this.displayVerticalScroll.Maximum, (int)(this.displayVerticalScroll.Value * displayInfo.ScaleFactor)));
            }
            else
            {
                this.displayVerticalScroll.Value = 0;
            }
        }

        /// <summary>
        /// Keeps displayInfo.ClientSize in step and makes a buffer of the new size. When ClientSize
        /// is 0 by 0, as Size.IsEmpty tests, the old buffer is kept.
        /// </summary>
        private void simulatorDisplay_Resize(object sender, EventArgs e)
        {
            displayInfo.ClientSize = simulatorDisplay.ClientSize;

            if (displayInfo.ClientSize.IsEmpty)
            {
                return;          // Ignore if any dimension is zero.
            }

            displayInfo.Buffer = new Bitmap(displayInfo.ClientSize.Width, displayInfo.ClientSize.Height, PixelFormat.Format32bppArgb);

            if (!IsSimulatorDataAvailable())
            {
                return;
            }

            // The scroll limits depend on the client size, so they are recalculated once data are
            // available.
            RecalculateScrollBarLimits();
        }

        /// <summary>
        /// Builds the same transform as DrawVisualisationData on a temporary Graphics over the
        /// buffer, then inverts it to turn a display point into a world point. Every click and move
        /// handler of the tools uses it for hit testing, so the two methods must stay in step.
        /// </summary>
        public Point TransformCoordinatePageToWorld(Point input)
        {
            Point[] trans = new Point[] { input };

            Graphics graphics = null;
            // Only Graphics.FromImage runs under displaySyncRoot. The displayInfo fields are read
            // after the lock has been released.
            lock (displaySyncRoot)
            {
                graphics = Graphics.FromImage(displayInfo.Buffer);
            }

            // sirina prozora skaliranog faktorom
            int scaledWindowWidth = (int)(displayInfo.WallSize.Width * displayInfo.ScaleFactor);
            int scaledWindowHeight = (int)(displayInfo.WallSize.Height * displayInfo.ScaleFactor);
            //razlika visine/sirine ekrana i skaliranog prozora
            int diffwidth = scaledWindowWidth - displayInfo.ClientSize.Width;
            int diffheight = scaledWindowHeight - displayInfo.ClientSize.Height;

            // pomjeraj u odnosu na donji lijevi cosak
            int moveX = -displayInfo.DisplayOffset.X - (diffwidth / 2);
            int moveY = -displayInfo.DisplayOffset.Y - (diffheight / 2);


            graphics.TranslateTransform(moveX, moveY);
            graphics.ScaleTransform(displayInfo.ScaleFactor, displayInfo.ScaleFactor);

            // The inverse of the world transform maps page points back to the world. For example,
            // with moveX = -600 and zoom 2, screen x = 0 maps to world x = 300.
            Matrix pageToWorld = graphics.Transform;
            pageToWorld.Invert();
            pageToWorld.TransformPoints(trans);

            graphics.Dispose();
            return trans[0];
        }

        /// <summary>
        /// Both ValueChanged and Scroll copy the bar's value into DisplayOffset, which the next
        /// frame and the next hit test use. The bars' ranges come from RecalculateScrollBarLimits.
        /// </summary>
        private void displayScroll_Changed(object sender, EventArgs e)
        {
            if(sender == displayVerticalScroll)
            {
                displayInfo.DisplayOffset.Y = displayVerticalScroll.Value;
            }

            if(sender == displayHorizontalScroll)
            {
                displayInfo.DisplayOffset.X = displayHorizontalScroll.Value;
            }
        }

        private void displayScroll_Scroll(object sender, ScrollEventArgs e)
        {
            if (sender == displayVerticalScroll)
            {
                displayInfo.DisplayOffset.Y = displayVerticalScroll.Value;
            }

            if (sender == displayHorizontalScroll)
            {
                displayInfo.DisplayOffset.X = displayHorizontalScroll.Value;
            }
        }
        
        #region Delete Selectors

        /// <summary>
        /// Allocates the handlers of all delete selectors.
        /// </summary>
        private void InitializeDeleteSelectors()
        {
            // Round
            roundSelectorMouseWheel = new MouseEventHandler(RoundSelector_MouseWheelEvent);
            roundSelectorMouseMove = new MouseEventHandler(RoundSelector_MouseEvent);
            roundSelectorMouseDown = new MouseEventHandler(RoundSelector_MouseDownEvent);
            roundSelectorMouseUp = new MouseEventHandler(RoundSelector_MouseUpEvent);
            roundSelectorKeyDown = new KeyEventHandler(RoundSelector_KeyDownEvent);


            // Square
            squareSelectorMouseMove = new MouseEventHandler(SquareSelector_MouseMoveEvent);
            squareSelectorMouseDown = new MouseEventHandler(SquareSelector_MouseDownEvent);
            squareSelectorMouseUp = new MouseEventHandler(SquareSelector_MouseUpEvent);
            squareSelectorKeyDown = new KeyEventHandler(SquareSelector_KeyDownEvent);


            // Polygon
            polygonSelectorKeyDown = new KeyEventHandler(PolygonSelector_KeyDownEvent);
            polygonSelectorMouseDown = new MouseEventHandler(PolygonSelector_MouseDownEvent);
        }


        /// <summary>
        /// Draws the active tool's overlay in world coordinates with a translucent blue fill: the
        /// round tool's collected disks plus the current disk with an outline, the polygon built so
        /// far, or the rectangle while it is being dragged.
        /// </summary>
        private void DrawSelector(Graphics graphics)
        {
            if (!selectorEnabled)
            {
                return;
            }

            switch (selectorType)
            {
                case SelectorType.Round:
                    SolidBrush blueBrush = new SolidBrush(Color.FromArgb(70, 0, 0, 255));
                    for (int i = 0; i < roundSelectorCenterPoints.Count; i++)
                    {
                        graphics.FillEllipse(blueBrush, CreateCircleAroundPoint(
                                    roundSelectorCenterPoints[i], roundSelectorRadius));
                    }
                    graphics.FillEllipse(blueBrush, CreateCircleAroundPoint(
                                    selectorCurrentPoint, roundSelectorRadius));
                    graphics.DrawEllipse(Pens.Blue, CreateCircleAroundPoint(
                        selectorCurrentPoint, roundSelectorRadius));
                    break;

                case SelectorType.Polygon:
                    if (polygonSelectorPoints.Count == 0)
                    {
                        return;
                    }

                    Point[] poly = polygonSelectorPoints.ToArray();

                    SolidBrush brush = new SolidBrush(Color.FromArgb(70, 0, 0, 255));
                    graphics.FillPolygon(brush, poly);
                    graphics.DrawPolygon(Pens.Blue, poly);
                    break;

                case SelectorType.Square:
                    if (!squareSelectorDragging)
                    {
                        return;
                    }

                    SolidBrush rectBrush = new SolidBrush(Color.FromArgb(70, 0, 0, 255));
                    Point topLeft = Point.Empty;
                    Size rectSize = Size.Empty;

                    // Each axis is normalized so the rectangle has a top-left corner and a
                    // non-negative size. Example: start (50,20) and current (10,40) give top-left
                    // (10,20) and a size of 40 by 20.
                    if (squareSelectorStartPoint.X > selectorCurrentPoint.X)
                    {
                        topLeft.X = selectorCurrentPoint.X;
                        rectSize.Width = squareSelectorStartPoint.X - selectorCurrentPoint.X;
                    }
                    else
                    {
                        topLeft.X = squareSelectorStartPoint.X;
                        rectSize.Width = selectorCurrentPoint.X - squareSelectorStartPoint.X;
                    }

                    if (squareSelectorStartPoint.Y > selectorCurrentPoint.Y)
                    {
                        topLeft.Y = selectorCurrentPoint.Y;
                        rectSize.Height = squareSelectorStartPoint.Y - selectorCurrentPoint.Y;
                    }
                    else
                    {
                        topLeft.Y = squareSelectorStartPoint.Y;
                        rectSize.Height = selectorCurrentPoint.Y - squareSelectorStartPoint.Y;
                    }

                    graphics.FillRectangle(rectBrush, new Rectangle(topLeft, rectSize));
                    graphics.DrawRectangle(Pens.Blue, new Rectangle(topLeft, rectSize));
                    break;
            }
        }

        #region Round Selector

        /// <summary>
        /// Clears the collected centres and indices, attaches the wheel, mouse and key handlers,
        /// and turns the overlay on. The radius carries over from the previous use of the tool.
        /// </summary>
        private void EnableRoundSelector()
        {
            DisableDebugger();
            // Chosen again, the tool first drops its own handlers so they are attached once.
            this.DisableRoundSelector();
            simulatorDisplay.Cursor = Cursors.Cross;
            this.DisablePolygonSelector();
            this.DisableSquareSelector();

            selectorCurrentPoint = Point.Empty;
            roundSelectorIndices.Clear();
            roundSelectorCenterPoints.Clear();

            this.selectorType = SelectorType.Round;
            this.simulatorDisplay.MouseWheel += roundSelectorMouseWheel;
            this.simulatorDisplay.MouseUp += roundSelectorMouseUp;
            this.simulatorDisplay.MouseDown += roundSelectorMouseDown;
            this.simulatorDisplay.MouseMove += roundSelectorMouseMove;
            // Key handlers are attached to the form, which sees keys before the focused control
            // because KeyPreview is on.
            this.KeyDown += roundSelectorKeyDown;

            this.selectorEnabled = true;
        }

        /// <summary>
        /// Detaches every round-tool handler. The collected indices stay in roundSelectorIndices
        /// until the next EnableRoundSelector.
        /// </summary>
        private void DisableRoundSelector()
        {
            this.selectorEnabled = false;
            this.simulatorDisplay.MouseWheel -= roundSelectorMouseWheel;
            this.simulatorDisplay.MouseUp -= roundSelectorMouseUp;
            this.simulatorDisplay.MouseDown -= roundSelectorMouseDown;
            this.simulatorDisplay.MouseMove -= roundSelectorMouseMove;
            this.KeyDown -= roundSelectorKeyDown;
            simulatorDisplay.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Escape leaves the tool. When the mouse button is not held, Ctrl+Up and Ctrl+Down change
        /// the radius by 5, kept within 10 to 100. Example: from 100, Ctrl+Up gives 105, which is
        /// set to 99.
        /// </summary>
        private void RoundSelector_KeyDownEvent(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Escape)
            {
                this.DisableRoundSelector();
                this.selectorEnabled = false;
                e.Handled = true;
            }
            if (e.Control && !roundSelectorContinuous)
            {
                if (e.KeyCode == Keys.Up)
                {
                    roundSelectorRadius += 5;
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Down)
                {
                    // The radius is at least 10 before this subtraction, so the uint cannot go
                    // below zero. 10 becomes 5 and is raised back to 10 below.
                    roundSelectorRadius -= 5;
                    e.Handled = true;
                }

                // Validait max and min values:
                if (roundSelectorRadius > 100)
                {
                    roundSelectorRadius = 99;
                }
                if (roundSelectorRadius < 10)
                {
                    roundSelectorRadius = 10;
                }
            }
        }

        /// <summary>
        /// One wheel notch has a Delta of 120 and changes the radius by 30. The sum is computed as
        /// an int, so scrolling down cannot wrap the uint, and results below 10 become 10.
        /// </summary>
        private void RoundSelector_MouseWheelEvent(object sender, MouseEventArgs e)
        {
            if (!roundSelectorContinuous)
            {
                int newRadius = (int)roundSelectorRadius + e.Delta / 4;
                roundSelectorRadius = newRadius < 10 ? 10u : (uint)newRadius;

                // Validait max and min values:
                if (roundSelectorRadius > 100)
                {
                    roundSelectorRadius = 99;
                }
                if (roundSelectorRadius < 10)
                {
                    roundSelectorRadius = 10;
                }
            }
        }

        /// <summary>
        /// Attached to MouseMove, where Delta is normally 0, so the radius usually stays the same.
        /// It then tracks the cursor, and while the button is held it adds each position as another
        /// centre.
        /// </summary>
        private void RoundSelector_MouseEvent(object sender, MouseEventArgs e)
        {
            if (!roundSelectorContinuous)
            {
                roundSelectorRadius += (uint)(e.Delta / 4);

                // Validait max and min values:
                if (roundSelectorRadius > 100)
                {
                    roundSelectorRadius = 99;
                }
                if (roundSelectorRadius < 10)
                {
                    roundSelectorRadius = 10;
                }
            }
            selectorCurrentPoint = TransformCoordinatePageToWorld(e.Location);

            if (roundSelectorContinuous)
            {
                AddRoundSelectorCenterPoint(selectorCurrentPoint);
            }
        }

        /// <summary>
        /// Starts a drag and records the pressed point as the first centre.
        /// </summary>
        private void RoundSelector_MouseDownEvent(object sender, MouseEventArgs e)
        {
            roundSelectorContinuous = true;
            AddRoundSelectorCenterPoint(TransformCoordinatePageToWorld(e.Location));
        }

        /// <summary>
        /// Ends the drag and the tool, adds the release point as a final centre, and disables every
        /// computer collected during the drag.
        /// </summary>
        private void RoundSelector_MouseUpEvent(object sender, MouseEventArgs e)
        {
            roundSelectorContinuous = false;
            DisableRoundSelector();
            AddRoundSelectorCenterPoint(TransformCoordinatePageToWorld(e.Location));
            // The removal and the list fetch run under displaySyncRoot, so the render loop does
            // not draw from the list while it is replaced.
            lock (displaySyncRoot)
            {
                Program.simulator.SpremanjeStanjaZaNaknadniUndo();
                Program.simulator.DisableComputers(this.roundSelectorIndices, true);

                if (Program.EnableRemoting)
                {
                    completeComputerDataList = Program.simulator.ComputerList;
                }
            }
        }

        /// <summary>
        /// A new centre adds every computer whose distance, truncated to an int, is at most the
        /// radius, and adds each index only once. Example: with radius 20, a computer 20.9 away
        /// truncates to 20 and is included, while one 21.0 away is not. A centre seen before is
        /// skipped, which avoids rescanning while the mouse rests.
        /// </summary>
        private void AddRoundSelectorCenterPoint(Point center)
        {
            if (!roundSelectorCenterPoints.Contains(center))
            {
                roundSelectorCenterPoints.Add(center);
                for (int l = 0; l < completeComputerDataList.Count; l++)
                {
                    Point location = completeComputerDataList[l].Location;

                    // distance between the two points
                    double distance = Math.Sqrt(Math.Pow(location.X - center.X, 2) + Math.Pow(location.Y - center.Y, 2));

                    if ((int)distance <= roundSelectorRadius && !roundSelectorIndices.Contains(l))
                        roundSelectorIndices.Add(l);

                }
            }
        }



        #endregion

        #region Square Selector

        /// <summary>
        /// Works like EnableRoundSelector for the rectangle tool. The drag begins on the next mouse
        /// press.
        /// </summary>
        private void EnableSquareSelector()
        {
            DisableDebugger();
            // Chosen again, the tool first drops its own handlers so they are attached once.
            this.DisableSquareSelector();
            this.simulatorDisplay.Cursor = Cursors.Cross;
            this.DisablePolygonSelector();
            this.DisableRoundSelector();

            selectorCurrentPoint = Point.Empty;

            this.selectorType = SelectorType.Square;
            this.simulatorDisplay.MouseDown += squareSelectorMouseDown;
            this.simulatorDisplay.MouseUp += squareSelectorMouseUp;
            this.simulatorDisplay.MouseMove += squareSelectorMouseMove;
            this.KeyDown += squareSelectorKeyDown;

            this.selectorEnabled = true;
        }

        /// <summary>
        /// Detaches the rectangle handlers and ends any drag in progress.
        /// </summary>
        private void DisableSquareSelector()
        {
            this.selectorEnabled = true;
            this.simulatorDisplay.MouseDown -= squareSelectorMouseDown;
            this.simulatorDisplay.MouseUp -= squareSelectorMouseUp;
            this.simulatorDisplay.MouseMove -= squareSelectorMouseMove;
            this.KeyDown -= squareSelectorKeyDown;

            this.squareSelectorDragging = false;
            this.simulatorDisplay.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Both corners start at the pressed point, so a click without a move selects nothing.
        /// </summary>
        private void SquareSelector_MouseDownEvent(object sender, MouseEventArgs e)
        {
            if (!squareSelectorDragging)
            {
                squareSelectorStartPoint = TransformCoordinatePageToWorld(e.Location);
                selectorCurrentPoint = TransformCoordinatePageToWorld(e.Location);

            }

            squareSelectorDragging = true;
        }

        /// <summary>
        /// Uses the last point seen by the move handler as the far corner, not the release point.
        /// Only computers strictly inside on both axes are disabled. Example: from (10,10) to
        /// (50,30), a computer at (20,20) is removed, while one at (10,20) on the edge stays.
        /// </summary>
        private void SquareSelector_MouseUpEvent(object sender, MouseEventArgs e)
        {
            squareSelectorDragging = false;
            this.DisableSquareSelector();

            lock (displaySyncRoot)
            {
                List<int> pronadjeni = new List<int>();

                for (int l = 0; l < completeComputerDataList.Count; l++)
                {
                    Point pProvjere = completeComputerDataList[l].Location;

                    bool insideX = ((squareSelectorStartPoint.X > selectorCurrentPoint.X) && (selectorCurrentPoint.X < pProvjere.X) && (pProvjere.X < squareSelectorStartPoint.X)) ||
                              ((squareSelectorStartPoint.X < selectorCurrentPoint.X) && (squareSelectorStartPoint.X < pProvjere.X) && (pProvjere.X < selectorCurrentPoint.X));

                    bool insideY = ((squareSelectorStartPoint.Y > selectorCurrentPoint.Y) && (selectorCurrentPoint.Y < pProvjere.Y) && (pProvjere.Y < squareSelectorStartPoint.Y)) ||
                              ((squareSelectorStartPoint.Y < selectorCurrentPoint.Y) && (squareSelectorStartPoint.Y < pProvjere.Y) && (pProvjere.Y < selectorCurrentPoint.Y));



                    if (insideX)
                    {
                        if (insideY)
                        {
                            pronadjeni.Add(l);

                        }


                    }

                }
                Program.simulator.SpremanjeStanjaZaNaknadniUndo();
                Program.simulator.DisableComputers(pronadjeni, true);

                if (Program.EnableRemoting)
                {
                    completeComputerDataList = Program.simulator.ComputerList;
                }
            }
        }

        /// <summary>
        /// The far corner follows the cursor only while dragging, so moves before the first press
        /// are ignored.
        /// </summary>
        private void SquareSelector_MouseMoveEvent(object sender, MouseEventArgs e)
        {
            if (squareSelectorDragging)
            {
                selectorCurrentPoint = TransformCoordinatePageToWorld(e.Location);
            }
        }

        private void SquareSelector_KeyDownEvent(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.DisableSquareSelector();
                this.selectorEnabled = false;
                e.Handled = true;
                return;
            }
        }

        #endregion

        #region Polygon Selector

        /// <summary>
        /// Clears the previous points and attaches a mouse-press handler and a key handler. Left
        /// clicks add vertices, and a right click finishes the polygon.
        /// </summary>
        private void EnablePolygonSelector()
        {
            DisableDebugger();
            // Chosen again, the tool first drops its own handlers so they are attached once.
            this.DisablePolygonSelector();
            simulatorDisplay.Cursor = Cursors.Cross;
            this.DisableRoundSelector();
            this.DisableSquareSelector();

            selectorCurrentPoint = Point.Empty;
            this.polygonSelectorPoints.Clear();

            this.selectorType = SelectorType.Polygon;
            this.simulatorDisplay.MouseDown += polygonSelectorMouseDown;
            this.KeyDown += polygonSelectorKeyDown;

            this.selectorEnabled = true;
        }

        /// <summary>
        /// The points stay in polygonSelectorPoints until the next EnablePolygonSelector. The
        /// overlay disappears because selectorEnabled is false.
        /// </summary>
        private void DisablePolygonSelector()
        {
            this.selectorEnabled = false;
            this.simulatorDisplay.MouseDown -= polygonSelectorMouseDown;
            this.KeyDown -= polygonSelectorKeyDown;
            simulatorDisplay.Cursor = Cursors.Default;
        }

        /// <summary>
        /// A right click ends the tool and disables every computer inside the polygon. With fewer
        /// than three points, PointInPoligon finds no computer, so nothing is removed.
        /// </summary>
        private void PolygonSelector_MouseDownEvent(object sender, MouseEventArgs e)
        {
            // Add-on point
            if (e.Button == MouseButtons.Left)
            {
                polygonSelectorPoints.Add(TransformCoordinatePageToWorld(e.Location));
            }

            // Enumerate computers for removal
            if (e.Button == MouseButtons.Right)
            {
                DisablePolygonSelector();

                lock (displaySyncRoot)
                {
                    List<int> pronadjeni = new List<int>();

                    for (int l = 0; l < completeComputerDataList.Count; l++)
                    {
                        if (this.PointInPoligon(completeComputerDataList[l].Location, this.polygonSelectorPoints))
                        {
                            pronadjeni.Add(l);
                        }
                    }
                    Program.simulator.SpremanjeStanjaZaNaknadniUndo();
                    Program.simulator.DisableComputers(pronadjeni, true);

                    if (Program.EnableRemoting)
                    {
                        completeComputerDataList = Program.simulator.ComputerList;
                    }
                }
            }
        }

        private void PolygonSelector_KeyDownEvent(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.DisablePolygonSelector();
                this.selectorEnabled = false;
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Even-odd ray test: counts the edges, including the closing edge from the last point back
        /// to the first, that a ray going right from p crosses. The half-open test on Y counts a
        /// vertex shared by two edges only once and skips horizontal edges, so vt never divides by
        /// zero. Example: with square (0,0),(10,0),(10,10),(0,10) and p at (5,5), only the edge at
        /// x 10 lies to the right of p, which gives one crossing, so p is inside.
        /// </summary>
        private bool PointInPoligon(Point p, List<Point> poly)
        {
            int crossings = 0;

            for (int i = 0; i < poly.Count; i++)
            {

                if (poly[i].Y <= p.Y && poly[(i + 1) % poly.Count].Y > p.Y ||
                      poly[i].Y > p.Y && poly[(i + 1) % poly.Count].Y <= p.Y)
                {
                    float vt = (float)(p.Y - poly[i].Y) / (float)(poly[(i + 1) % poly.Count].Y - poly[i].Y);

                    if (p.X < poly[i].X + vt * (poly[(i + 1) % poly.Count].X - poly[i].X))
                    {
                        crossings++;
                    }
                }
            }
            return crossings % 2 == 1;
        }



        #endregion



    #endregion
    }
}
