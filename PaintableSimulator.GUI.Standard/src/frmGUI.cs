using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using ProcessSimulator.Visualizations;
using PaintableSimulator.Engine;
using PaintableSimulator.Visualisation;
using PaintableSimulator.GUI.Standard.Resources;
using PaintableSimulator.Engine.PaintableComputers;
using PaintableSimulator.Engine.PaintableComputers.Sensors;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;
using System.Reflection;
using System.IO;


namespace PaintableSimulator.GUI.Standard
{    
    public partial class frmGUI : Form
    {

        #region state variables
        #region variables
        
        //Mouse click action
        private enum MouseClick
        {
            Nothing,
            Infect,
            InfectSelect,
            ShowInfo,
            InfoShowed,
            TransparentRegion,
            TransparentRegionDone,
            SenzorAdd
        }
        private enum DisabledGroups
        {
            ProgramStart,
            SimulationStarted
        }
        private MouseClick MouseClickDoes;
        
        //my classes
        private GenericSimulator simulator;
        private Visualize display;
        private AVIExport AviFile;

        //Color theme
        FriendlyType internalColorizer;

        //Delegate za pozivanje ispis informacija
        public delegate void ShowInfo();

        //Synchronization variable
        private InfoThreadSychronization infoThreadSynchro;
        public ShowInfo doShowInfo;        
        private bool internalForceDraw;

        //
        // Stanja o maknutim PCovima
        //
        private List<UndoDeleteList> listaStanja = new List<UndoDeleteList>(); //sadrži popis bool vrijednosti za svaki PC jedne simulacije odredjuje da li je on živ ili nije
        private bool prvoBrisanje = true;         //pomoćna varijabla koja posprema trenutno stanje u memoriju da bi se znalo vratiti
        private List<Type> SensorTypes = new List<Type>(); //varijabla sluzi pri unosu senzora u simulaciju
        private List<Point> SensorLocations = new List<Point>();    //lokacija senzora koji se dodaju

        #endregion
        #endregion

        #region functions
        #region gui        
        private void infoThreadFunction()
        {
            this.infoThreadSynchro.DoWork = true;
            InfoThread it = new InfoThread(this, ref infoThreadSynchro);
            it.Run();
        }
        
        private void DrawAndPaint()
        {
            List<Color> colorizedHomepages = simulator.ColorizeHomepages(internalColorizer);
            this.display.DoDraw(simulator.CustomComputerList, colorizedHomepages, internalForceDraw);

            if (internalForceDraw)
            {
                internalForceDraw = false;
            }
            display.DoPaint();      //crtanje
        }
        
        //function called from another thread on every tick
        public void ShowInfoFunction()
        {
            if (display != null)
            {
                //
                // If show screen is checked
                //
                if (this.mnuDoShowScreen.Checked)
                {
                    if (this.AviFile == null)
                    {
                        //
                        // No AVI files
                        //
                        this.DrawAndPaint();
                    }
                    else
                    {
                        //
                        // AVI file
                        //

                        //Stop simulator
                        this.simulator.Stop();

                        //Draw normally
                        this.DrawAndPaint();
                        this.AviFile.SaveFrame(this.display.ReturnBitmap());

                        //Do 3 steps
                        this.simulator.Step();
                        this.DrawAndPaint();
                        this.AviFile.SaveFrame(this.display.ReturnBitmap());

                        this.simulator.Step();
                        this.DrawAndPaint();
                        this.AviFile.SaveFrame(this.display.ReturnBitmap());

                        this.simulator.Step();
                        this.DrawAndPaint();
                        this.AviFile.SaveFrame(this.display.ReturnBitmap());

                        //Start simulation
                        this.simulator.Run();
                    }

                    //If it's automatic displaying screen, revert it to user settings
                    if (this.mnuShowCurrentScreen.Checked)
                    {
                        this.mnuDoShowScreen.Checked = false;
                        this.mnuShowCurrentScreen.Checked = false;
                    }
                }
            }
            if (FPS.SecondGone())
            {
                if (MouseClickDoes == MouseClick.InfoShowed)
                {
                    if (display != null)
                    {
                        DisplayPCInfo(display.GetInfoPC());
                    }
                }

                //Read log
                LogEntry entry = simulator.ReadLog();
                while (entry != null)
                {
                    this.listboxDebug.Items.Add(entry.TimeStamp.ToLongTimeString() + "  -  " + entry.Message);
                    this.listboxDebug.SelectedIndex = this.listboxDebug.Items.Count - 1;
                    entry = simulator.ReadLog();
                }

                // Every second write info about simulation
                SimulatorInfo info = simulator.SimulatorStatus;
                
                this.listboxInfo.Items[0].SubItems[1].Text = info.TickCount + " (" + FPS.GetFPS(info.TickCount) + " ips)";
                this.listboxInfo.Items[1].SubItems[1].Text = info.Communication.PendingPacketCount.ToString();
                
                uint LostPacketCount = info.Communication.LostPacketCount;
                ulong TotalPacketCount = info.Communication.TotalPacketCount;
                
                this.listboxInfo.Items[2].SubItems[1].Text = LostPacketCount.ToString()
                        + " / " + TotalPacketCount.ToString()
                        + " (" + ((float)LostPacketCount * 100 / Math.Max(1f, (float)TotalPacketCount)).ToString() + ")";
            }
        }
        private double GetSelectedZoomFactor()
        {
            foreach (ToolStripMenuItem item in this.zoomToolStripMenuItem.DropDownItems)
            {
                if (item.Checked)
                {
                    // Zoom tags hold tenths, e.g. tag "13" gives 1.3. With no item checked the
                    // factor falls back to 1.
                    return (System.Convert.ToInt32(item.Tag) / 10.0);
                }
            }
            return 1;
        }
        public void DoRemoveTab(TabPage tp)
        {
            tabOpcije.TabPages.Remove(tp);
            if (tabOpcije.TabCount <= 0)
            {
                tabOpcije.Hide();
                hSplit.Hide();
            }
        }
        public void DoAddTab(TabPage tp)
        {
            tabOpcije.TabPages.Add(tp);
            if (tabOpcije.TabCount > 0)
            {
                tabOpcije.Show();
            }
            tp.Show();
            
            hSplit.Show();
        }
        #endregion

        #region dodatne funkcije
        public void ScanDisplays()
        {
            Assembly displayAssembly = Assembly.GetAssembly(typeof(Visualisation.Display));
            
            int intParent = mnuGraphicDisplay.DropDownItems.IndexOf(mnuDisplaySeparator)+1;
            
            if (displayAssembly != null)
            {
                // Previously found plugin items are removed first, so rescanning does not add
                // duplicates after the separator.
                while (mnuGraphicDisplay.DropDownItems.Count > intParent)
                {
                    mnuGraphicDisplay.DropDownItems.RemoveAt(intParent);
                }

                Type[] tmpTypes = displayAssembly.GetTypes();
                KeysConverter kc = new KeysConverter();
                for (int i = 0; i < tmpTypes.Length; i++)
                {
                    try
                    {
                        // Only direct subclasses of Display are listed. A type deriving from a
                        // subclass has a different BaseType and is skipped. A type that throws
                        // while it is inspected is silently skipped by the empty catch.
                        if (tmpTypes[i].BaseType == typeof(Visualisation.Display))
                        {
                            ToolStripMenuItem newItem = new ToolStripMenuItem(tmpTypes[i].ToString(), null, mnuGraphicDisplay_Click);
                            newItem.Tag = tmpTypes[i];

                            // Shortcut keys are numbered by the item count at insertion time,
                            // which includes the fixed items above the separator. The first ten
                            // plugin slots get Ctrl+digit and the next ten get Ctrl+Alt+digit.
                            // From the twentieth item on, no shortcut is set.
                            if (this.mnuGraphicDisplay.DropDownItems.Count < 10)
                            {
                                newItem.ShortcutKeys = (Keys)kc.ConvertFromInvariantString("Ctrl+"+this.mnuGraphicDisplay.DropDownItems.Count.ToString());
                            }
                            else if (this.mnuGraphicDisplay.DropDownItems.Count < 20)
                            {
                                newItem.ShortcutKeys = (Keys)kc.ConvertFromInvariantString("Ctrl+Alt+" + (this.mnuGraphicDisplay.DropDownItems.Count - 10).ToString());
                            }

                            mnuGraphicDisplay.DropDownItems.Add(newItem);
                        }
                    }
                    catch
                    {
                    }
                }

                // When at least one plugin was found, the first one is activated so a display type
                // is always selected.
                if (mnuGraphicDisplay.DropDownItems.Count > intParent)
                {
                    mnuGraphicDisplay.DropDownItems[intParent].PerformClick();
                }
            }
            else
            {
                throw new Exception(Standard.Resources.Languages.ResourceCommon.FAIL_GUI_DISPLAY_LOAD);
            }
        }
        private void ScanProcesFragments(TreeView tw)
        {
            tw.Nodes.Clear();
            List<FriendlyType> tmpVPF = simulator.Plugins.ValidProcessFragments;
            for (int i = 0; i < tmpVPF.Count; i++)
            {
                string strAssemblyName = tmpVPF[i].InnerType.Assembly.GetName().Name;
                TreeNode tn = null;
                if (tw.Nodes.ContainsKey(tmpVPF[i].InnerType.Assembly.FullName))
                {
                    tn = tw.Nodes[tmpVPF[i].InnerType.Assembly.FullName];
                }
                else
                {
                    tn = tw.Nodes.Add(tmpVPF[i].InnerType.Assembly.FullName, strAssemblyName);
                }
                TreeNode tnSub = new TreeNode(tmpVPF[i].UserDefinedName);
                tnSub.Tag = tmpVPF[i];
                tnSub.ToolTipText = tmpVPF[i].UserDefinedDescription;
                tn.Nodes.Add(tnSub);
            }
            tw.ExpandAll();
        }
        #endregion

        #region GUI-constructor, terminate & destructor
        public frmGUI()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("hr-HR");
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("hr-HR");
            InitializeComponent();
            
            //Handle paint events...
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            //Find display plugins
            this.ScanDisplays();

            //Remove all elements from option tab control, because it's not used for starters...
            while (this.tabOpcije.TabPages.Count > 0)
            {
                this.DoRemoveTab(this.tabOpcije.TabPages[0]);
            }
            this.menuMain.Visible = true;

            //Run communication on by default...
            this.mnuCommunication.PerformClick();

            //Delegate
            this.doShowInfo = new ShowInfo(this.ShowInfoFunction);

            //Finish constructor
            this.EnableGroup(DisabledGroups.ProgramStart);
        }
        private void Terminate()
        {
            this.internalColorizer = null;
            // The undo states describe this simulation only.
            listaStanja.Clear();
            prvoBrisanje = true;
            listBoxStanjaPosljeBrisanja.Items.Clear();
            //Delete all variable menus (except PC & senzors)
            for (int i = 1; (i < mnuViewTypes.DropDownItems.Count) && (mnuViewTypes.DropDownItems.Count > 2); i++)
            {
                if (mnuViewTypes.DropDownItems[i] != mnuSenzorSeparator)
                {
                    mnuViewTypes.DropDownItems.RemoveAt(i);
                    i--;
                }
            }
            if (AviFile != null)
            {
                AviFile.CloseAviFile();
                AviFile = null;
            }

            if (simulator != null)
            {
                //Delete info thread...
                this.infoThreadSynchro.DoWork = false;
                // DoWork is cleared so the info thread loop can end. The one-second sleep gives it
                // time to leave its tick before the display and simulator are torn down under it.
                Thread.Sleep(1000);
                
                //Delete display
                if (display != null)
                {
                    display.Terminate();
                    display = null;
                }

                //Delete simulator
                simulator.Terminate();
                simulator = null;
            }            
        }
        private void EnableGroup(DisabledGroups groupName)
        {
            
            menuMain.Enabled = true;
            toolStrip.Enabled = true;

            switch (groupName)
            {
                case DisabledGroups.SimulationStarted:
                    {
                        mnuNewSimulation.Enabled = btnNewSimulation.Enabled = false;
                        this.mnuNewDefaultSimulation.Enabled = this.mnuNewSimulation.Enabled;
                        // Commands that open an option tab are enabled only while no option tab is
                        // shown, so only one task panel is active at a time. Show PC Info stays
                        // enabled while checked, so it can be toggled off.
                        mnuCancelSimulation.Enabled = btnCancelSimulation.Enabled = tabOpcije.TabCount == 0;
                        mnuStartStop.Enabled = btnStartStop.Enabled = true;
                        // Single stepping is offered only while paused.
                        mnuStep.Enabled = btnStep.Enabled = simulator.SimulatorStatus.SimulatorState == SimulatorStates.Stopped;
                        mnuInvadePC.Enabled = btnInvadePC.Enabled = tabOpcije.TabCount == 0;
                        mnuInsertSenzor.Enabled = btnInsertSenzor.Enabled = tabOpcije.TabCount == 0;
                        mnuShowPCInfo.Enabled = btnShowPCInfo.Enabled = (tabOpcije.TabCount == 0) || mnuShowPCInfo.Checked;
                        mnuCommunication.Enabled = btnCommunication.Enabled = true;
                        mnuDeleteRegion.Enabled = tabOpcije.TabCount == 0;
                        this.vratiStanjePrijeBrisanjaToolStripMenuItem.Enabled = this.tabOpcije.TabCount == 0;
                        mnuShowCurrentScreen.Enabled = true;
                    } 
                    break;
                case DisabledGroups.ProgramStart:
                default:
                    {
                        mnuNewSimulation.Enabled = btnNewSimulation.Enabled = true;
                        this.mnuNewDefaultSimulation.Enabled = this.mnuNewSimulation.Enabled;
                        mnuCancelSimulation.Enabled = btnCancelSimulation.Enabled = false;
                        mnuStartStop.Enabled = btnStartStop.Enabled = false;
                        mnuStep.Enabled = btnStep.Enabled = false;
                        mnuInsertSenzor.Enabled = btnInsertSenzor.Enabled = false;
                        mnuInvadePC.Enabled = btnInvadePC.Enabled = false;
                        mnuShowPCInfo.Enabled = btnShowPCInfo.Enabled = false;
                        mnuCommunication.Enabled = btnCommunication.Enabled = false;
                        mnuDeleteRegion.Enabled = false;
                        this.vratiStanjePrijeBrisanjaToolStripMenuItem.Enabled = false;
                        mnuShowCurrentScreen.Enabled = false;
                    } 
                    break;
            }
        }
        
        #endregion

        #region events
        private void mnuAbout_Click(object sender, EventArgs e)
        {
            //Open about window
            frmAbout fa = new frmAbout();
            fa.ShowDialog(this);
        }

        #endregion

        #region Start new simulation - init
        void CalculateScrollbars ()
        {
            this.display.ZoomFactor = this.GetSelectedZoomFactor();
            // The panel is resized to the zoomed display size. The scrolling container then
            // provides the scrollbars.
            this.panDisplay.Width = display.DisplaySize.Width;
            this.panDisplay.Height = display.DisplaySize.Height;
            this.display.RefreshDisplaySize();
        }
        void SetupDisplay ()
        {
            if (display != null)
            {
                display.OriginPoint = new Point(0, 0);
                // The display type comes from mnuGraphicDisplay.Tag, which the display menu click
                // sets. The window is sized to the simulated wall.
                display.SetDisplayWindow((Type)mnuGraphicDisplay.Tag, panDisplay.Handle, this.simulator.SimulatorStatus.Environment.WallSize);
                display.PaintableComputerDisplaySize = 3;
                display.WirelessRadius = simulator.SimulationSettings.WirelessRadius;

                CalculateScrollbars();
            }
        }
        private void mnuGraphicDisplay_Click(object sender, EventArgs e)
        {
            // The parent menu item also routes here. Its own click is ignored, so only a plugin
            // entry changes the display.
            if ((sender as ToolStripMenuItem) != this.mnuGraphicDisplay)
            {
                for (int i = this.mnuGraphicDisplay.DropDownItems.IndexOf(mnuDisplaySeparator) + 1; i < this.mnuGraphicDisplay.DropDownItems.Count; i++)
                {
                    if (((this.mnuGraphicDisplay.DropDownItems[i]) as ToolStripMenuItem) != null)
                    {
                        ((this.mnuGraphicDisplay.DropDownItems[i]) as ToolStripMenuItem).Checked = false;
                    }
                }
                (sender as ToolStripMenuItem).Checked = true;
                mnuGraphicDisplay.Tag = (sender as ToolStripMenuItem).Tag;

                SetupDisplay();
            }
        }
        private void mnuNewSimulation_Click(object sender, EventArgs e)
        {
            //Full consctructor of the simulation
            this.simulator = new GenericSimulator();
            this.simulator.CommunicationEnabled = this.mnuCommunication.Checked;
            //scan for valid plugins
            this.ScanProcesFragments(this.processFragments);
            this.cbDefaultTypes.Items.Clear();
            FriendlyType[] defaultComputers = this.simulator.Plugins.ValidPaintableComputers.ToArray();
            this.cbDefaultTypes.Items.AddRange(defaultComputers);
            // Assumes at least one valid paintable computer plugin. With an empty list,
            // SelectedIndex = 0 throws.
            this.cbDefaultTypes.SelectedIndex = 0;
            //Disable button
            this.btnNewSimulation.Enabled = false;
            this.mnuNewSimulation.Enabled = false;
            this.mnuNewDefaultSimulation.Enabled = false;

            this.propertyEngineSettings.SelectedObject = simulator.SimulationSettings;
            // Pushes the values of the two numeric boxes into the new settings object, so the grid
            // and the boxes start out in agreement.
            txtWirelesRadius_ValueChanged(null, EventArgs.Empty);

            // A null sender means mnuNewDefaultSimulation invoked this. No options tab is shown,
            // because the simulation is started right away.
            if (sender != null)
            {            
                DoAddTab(this.tabNovaSimulacija);
            }
        }
        private void btnDoCancelSimulation_Click(object sender, EventArgs e)
        {
            //Cancel simulation thread constructor
            if (simulator != null)
            {
                if (simulator.SimulatorStatus.SimulatorState == SimulatorStates.Running)
                {
                    simulator.Terminate();    
                }
                simulator = null;
            }

            DoRemoveTab(this.tabNovaSimulacija);
            this.EnableGroup(DisabledGroups.ProgramStart);
        }
        private void btnDoStartSimulation_Click(object sender, EventArgs e)
        {
            //Start new simulator
            DoRemoveTab(this.tabNovaSimulacija);
                        
            simulator.InitializeSimulator((PaintableSimulator.Engine.FriendlyType)cbDefaultTypes.SelectedItem);
            // A sensor type used as the starting computer gets its colorizer registered at once,
            // so its nodes can be coloured.
            if (((PaintableSimulator.Engine.FriendlyType)cbDefaultTypes.SelectedItem).IsSensor)
            {
                this.AddColorizerToMenu((PaintableSimulator.Engine.FriendlyType)cbDefaultTypes.SelectedItem);
            }

            //start display
            display = new Visualize();            
            SetupDisplay();
            display.ZoomFactor = this.GetSelectedZoomFactor();
            display.BoldSensorsAndPortals = this.mnuBoldSensorsAndPortals.Checked;

            FPS.LastUpdateTime = DateTime.Now;
            this.infoThreadSynchro = new InfoThreadSychronization();
            // The info thread is created per simulation and calls back into the form through
            // doShowInfo on every tick.
            Thread infoThread = new Thread(this.infoThreadFunction);
            infoThread.Start();

            //Set interface stats
            this.EnableGroup(DisabledGroups.SimulationStarted);
            // PerformClick goes through mnuStartStop_Click, which calls Run because a fresh
            // simulator is not Busy.
            this.mnuStartStop.PerformClick();

            this.AviFile = null;
            //If user wants to export into AVI file, do it
            if (this.txtAVIOut.Text.Trim() != "")
            {
                this.AviFile = new AVIExport();
                // mnuAviExport.Tag holds the chosen codec as a number copied from the submenu Tag.
                // Values other than the HuffYUV and Indeo5 enum values fall back to no
                // compression.
                switch (System.Convert.ToInt32(this.mnuAviExport.Tag))
                {
                    case ((int)AviLib.AviCompression.HuffYUV): 
                        this.AviFile.CreateAviFile(this.txtAVIOut.Text.Trim(), AviLib.AviCompression.HuffYUV);
                        break;
                    case ((int)AviLib.AviCompression.Indeo5): 
                        this.AviFile.CreateAviFile(this.txtAVIOut.Text.Trim(), AviLib.AviCompression.Indeo5);
                        break;
                    case ((int)AviLib.AviCompression.None):
                    default:
                        this.AviFile.CreateAviFile(this.txtAVIOut.Text.Trim(), AviLib.AviCompression.None);
                        break;
                }              
            }
        }
        #endregion

        #region execution management...
        private void mnuCancelSimulation_Click(object sender, EventArgs e)
        {
            if (this.mnuShowPCInfo.Checked)
            {
                mnuShowPCInfo.PerformClick();
            }
            if (MessageBox.Show("Da li stvarno želite prekinuti simulaciju?", "Paintable Computer Simulator.GUI", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Terminate();
                EnableGroup(DisabledGroups.ProgramStart);
            }
        }
        private void mnuStartStop_Click(object sender, EventArgs e)
        {            
            if (simulator.SimulatorStatus.SimulatorState == SimulatorStates.Running)
            {                
                simulator.Stop();
            }
            else if ((simulator.SimulatorStatus.SimulatorState == SimulatorStates.ReadyToRun) || (simulator.SimulatorStatus.SimulatorState == SimulatorStates.Stopped))
            {                
                simulator.Run();
            }
            this.EnableGroup(DisabledGroups.SimulationStarted);
        }

        private void mnuStep_Click(object sender, EventArgs e)
        {
            if ((simulator.SimulatorStatus.SimulatorState == SimulatorStates.Running) || (simulator.SimulatorStatus.SimulatorState == SimulatorStates.Stopped))
            {
                simulator.Step();
            }
        }

        private void frmGUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is blocked while a simulation exists. The user must cancel it first, which
            // runs Terminate and clears simulator.
            e.Cancel = simulator != null;
        }
        #endregion

        #region menu commands behavior...
        //Invade excecution...
        private void mnuInvadePC_Click(object sender, EventArgs e)
        {
            //za datu simulaciju selektiraj PC
            MouseClickDoes = MouseClick.Infect;

            txtFragDescription.Text = "";
            txtInvadeThisPC.Tag = null;
            txtInvadeThisPC.Text = "";
            btnDisplayOptions.Text = "Opcije";
            btnDisplayOptions.Tag = 0;
            this.btnDisplayOptions.Enabled = false;
            this.processFragments.SelectedNode = null;
            //Remove all elements from tabPFragSelect control
            while (tabPFragSelect.TabPages.Count > 0)
            {
                tabPFragSelect.TabPages.RemoveAt(0);
            }
            //Add tabPFragSelection page
            tabPFragSelect.TabPages.Add(this.tabPFragSelection);

            DoAddTab(this.tabPFrags);
            this.EnableGroup(DisabledGroups.SimulationStarted);
        }
        private void mnuShowPCInfo_Click(object sender, EventArgs e)
        {
            //
            // Check DoShowPCInfo and set selectmode to user needs
            //
            this.mnuShowPCInfo.Checked = this.btnShowPCInfo.Checked = !this.mnuShowPCInfo.Checked;
            if (this.mnuShowPCInfo.Checked)
            {
                lwPCInfo.Items.Clear();
                ListViewGroup lvg = this.lwPCInfo.Groups[0];
                ListViewItem lvi = new ListViewItem("ID", lvg);
                lvi.Name = "ID";
                lvi.SubItems.Add("0");
                lwPCInfo.Items.Add(lvi);

                lvi = new ListViewItem("Lokacija", lvg);
                lvi.Name = "Lokacija";
                lvi.SubItems.Add("(X:Y) = (?:?)");
                lwPCInfo.Items.Add(lvi);

                lvi = new ListViewItem("IsAlive", lvg);
                lvi.Name = "IsAlive";
                lvi.SubItems.Add("?");
                lwPCInfo.Items.Add(lvi);

                lvg = this.lwPCInfo.Groups[1];
                lvi = new ListViewItem("Homepage Count", lvg);
                lvi.Name = "HomepageCount";
                lvi.SubItems.Add("?");
                lwPCInfo.Items.Add(lvi);

                DoAddTab(tabDebugPC);
                this.panDisplay.Cursor = Cursors.NoMove2D;
                MouseClickDoes = MouseClick.ShowInfo;
            }
            else
            {
                //cancel
                DoRemoveTab(tabDebugPC);
                this.panDisplay.Cursor = Cursors.Default;
                MouseClickDoes = MouseClick.Nothing;
                if (display != null)
                {
                    display.SetInfoPC(null);
                }
            }
            this.EnableGroup(DisabledGroups.SimulationStarted);
            return;
        }
        private void FillNodes(TreeNode parent, Homepage hp)
        {
            if (hp != null)
            {
                for (int i = 0; i < hp.KeyList.Count; i++)
                {
                    string strFormat = "ProcessFragment = {0}";
                    TreeNode tnChild = new TreeNode(string.Format(strFormat, hp.KeyList[i].ToString("X")));
                    // Each homepage key maps to a list of POST values. Array values get one child
                    // node per element.
                    for (int j = 0; j < hp[hp.KeyList[i]].Count; j++)
                    {
                        strFormat = "POST_{0} = {1}";
                        string strTemp = null;
                        if (hp[hp.KeyList[i]][j] != null)
                        {
                                strTemp = string.Format(strFormat, j, hp[hp.KeyList[i]][j].ToString());
                        }
                        else
                        {
                            strTemp = string.Format(strFormat, j, "null");
                        }

                        TreeNode tnSubChild = new TreeNode(strTemp);
                        if (hp[hp.KeyList[i]][j] != null)
                        {                            
                            if (hp[hp.KeyList[i]][j] is System.Array)
                            {
                                System.Array aTmp = ((System.Array)(hp[hp.KeyList[i]][j]));
                                for (int k = 0; k < aTmp.Length; k++)
                                {
                                    tnSubChild.Nodes.Add(new TreeNode(aTmp.GetValue(k).ToString()));
                                }
                            }                            
                        }
                        tnChild.Nodes.Add(tnSubChild);
                    }
                    parent.Nodes.Add(tnChild);
                }
            }
        }
        /// <summary>
        /// Returns true when both trees have identical child texts at every depth. Differing
        /// child counts or any differing text give false.
        /// </summary>
        private bool TreesMatch(TreeNode node1, TreeNode node2)
        {
            bool result = true;
            if (node1.GetNodeCount(false) == node2.GetNodeCount(false))
            {
                for (int i = 0; i < node1.GetNodeCount(false); i++)
                {
                    if (node1.Nodes[i].Text != node2.Nodes[i].Text)
                    {
                        result = false;
                        break;
                    }
                    if (!TreesMatch(node1.Nodes[i], node2.Nodes[i]))
                    {
                        result = false;
                        break;
                    }
                }
            }
            else 
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Shows a computer in the PC info tab and marks it on the display; null clears both.
        /// </summary>
        private void DisplayPCInfo(PConTheWall pc)
        {
            if (display != null)
            {
                display.SetInfoPC(pc);
            }
            TreeNode local = new TreeNode();
            TreeNode mirrored = new TreeNode();
            if (pc == null)
            {
                lwPCInfo.Items["ID"].SubItems[1].Text = "0";
                lwPCInfo.Items["Lokacija"].SubItems[1].Text = "(X:Y) = (?:?)";
                lwPCInfo.Items["IsAlive"].SubItems[1].Text = "?";
                lwPCInfo.Items["HomepageCount"].SubItems[1].Text = "?";
            }
            else
            {
                lwPCInfo.Items["ID"].SubItems[1].Text = pc.ID.ToString();
                lwPCInfo.Items["Lokacija"].SubItems[1].Text = string.Format("(X:Y) = ({0}:{1})", pc.Location.X, pc.Location.Y);
                lwPCInfo.Items["IsAlive"].SubItems[1].Text = pc.IsAlive.ToString();
                lwPCInfo.Items["HomepageCount"].SubItems[1].Text = pc.PaintableComputer.LocalHomepage.Count.ToString();
                FillNodes(local, pc.PaintableComputer.LocalHomepage);
                List<Homepage> mirrors = pc.PaintableComputer.MirroredHomepages;
                for (int i = 0; i < mirrors.Count; i++)
                {
                    FillNodes(mirrored.Nodes.Add("Mirror " + i), mirrors[i]);
                }
            }
            ShowNodes(twPFragHomepages, local);
            ShowNodes(twPFragMirroredHomepages, mirrored);
        }
        /// <summary>
        /// Puts the children of nodes into the tree, unless the tree already shows the same texts.
        /// </summary>
        private void ShowNodes(TreeView tree, TreeNode nodes)
        {
            TreeNode shown = new TreeNode();
            foreach (TreeNode node in tree.Nodes)
            {
                shown.Nodes.Add((TreeNode)node.Clone());
            }
            if (!TreesMatch(shown, nodes))
            {
                tree.Nodes.Clear();
                while (nodes.Nodes.Count > 0)
                {
                    TreeNode node = nodes.Nodes[0];
                    node.Remove();
                    tree.Nodes.Add(node);
                }
                tree.ExpandAll();
            }
        }
        private void panDisplay_MouseMove(object sender, MouseEventArgs e)
        {
            if (simulator == null)
            {
                return;
            }
            switch (MouseClickDoes)
            {
                case MouseClick.ShowInfo:
                    {
                        // FixCoordinates turns panel pixels into wall coordinates, taking zoom and
                        // origin into account. Every mouse lookup goes through it.
                        PConTheWall pTmp = simulator.GetComputerInfoFromPoint(display.FixCoordinates(new Point(e.X, e.Y)));
                        DisplayPCInfo(pTmp);
                        break;
                    }
                case MouseClick.TransparentRegion: 
                    {
                        if (this.display != null)
                        {
                            this.display.AddTransparentPoint(display.FixCoordinates(new Point(e.X, e.Y)), true);
                        }
                        break;
                    }
                case MouseClick.InfoShowed:
                default: break;
            }
        }
        private void panDisplay_MouseDown(object sender, MouseEventArgs e)
        {
            if (simulator == null)
            {
                return;
            }
            switch (MouseClickDoes)
            {
                case MouseClick.ShowInfo:
                    {
                        //ShowInfo, Ako je pokazana info, klikom je gasi
                        MouseClickDoes = MouseClick.InfoShowed;
                        this.panDisplay.Cursor = Cursors.Default;
                        break;
                    }
                case MouseClick.InfoShowed:
                    {
                        //If info is dislayed on mouse click, unselect it...
                        this.mnuShowPCInfo.PerformClick();
                        break;
                    }
                case MouseClick.SenzorAdd:
                    {
                        //Bug 527 - dodati senzor u već postojeći PC
                        PConTheWall pcTmp = simulator.GetComputerInfoFromPoint(display.FixCoordinates(new Point(e.X, e.Y)));
                        // Points on an existing node are ignored. Only empty spots are queued.
                        // SensorTypes and SensorLocations stay index-aligned with the list view
                        // rows.
                        if (pcTmp == null) //if we dont want to add sensor to existing PC
                        {
                            ListViewItem lvi = lwSenzersToAdd.Items.Add(twSenzors.SelectedNode.Text);
                            lvi.SubItems.Add(display.FixCoordinates(new Point(e.X, e.Y)).ToString());
                            // Tag holds a sensor instance created in mnuInsertSenzor_Click, so
                            // GetType yields the sensor's concrete type.
                            SensorTypes.Add(twSenzors.SelectedNode.Tag.GetType());
                            SensorLocations.Add(display.FixCoordinates(new Point(e.X, e.Y)));
                        }

                        btnInsertSensors.Enabled = lwSenzersToAdd.Items.Count > 0;
                        break;
                    }
                case MouseClick.InfectSelect:
                    {
                        //ubaci PC
                        txtInvadeThisPC.Text = "";
                        PConTheWall pTmp = simulator.GetComputerInfoFromPoint(display.FixCoordinates(new Point(e.X, e.Y)));
                        if (pTmp != null)
                        {
                            int intTmp = simulator.CustomComputerList.IndexOf(pTmp);
                            // Tag stores the node's index in CustomComputerList, and
                            // InvadeComputer receives that index. Text only shows the ComputerId.
                            txtInvadeThisPC.Tag = intTmp;
                            txtInvadeThisPC.Text = pTmp.PaintableComputer.ComputerId.ToString();
                        }
                        break;
                    }
                case MouseClick.TransparentRegion:
                    {
                        if (e.Button == MouseButtons.Left)
                        {
                            if (this.display != null)
                            {
                                this.display.AddTransparentPoint(display.FixCoordinates(new Point(e.X, e.Y)), false);
                                
                            }
                            //Mass Kill
                            btnMassKillExecute.Enabled = false;
                        }
                        else if (e.Button == MouseButtons.Right)
                        {
                            //zaključati odabir regije
                            if (this.display != null)
                            {
                                // A polygon needs at least three points before the region can be
                                // locked and executed.
                                if (this.display.GetTransparentPoints().Length > 2)
                                {
                                    this.btnMassKillExecute.Enabled = true;
                                    MouseClickDoes = MouseClick.TransparentRegionDone;
                                }
                                else
                                {
                                    // With too few points, execution is allowed only when a random
                                    // percentage is set, which works without a region.
                                    btnMassKillExecute.Enabled = System.Convert.ToDouble(numDisableRandomPercentage.Value) > 0;
                                }
                                this.panDisplay.Cursor = Cursors.Default;
                            }
                        }
                        break;
                    }
                case MouseClick.TransparentRegionDone:
                default: break;
            }            
        }
        private void mnuCommunication_Click(object sender, EventArgs e)
        {
            //set DoCommunication on/off
            btnCommunication.Checked = mnuCommunication.Checked = !mnuCommunication.Checked;

            if (simulator == null)
            {
                return;
            }
            simulator.CommunicationEnabled = mnuCommunication.Checked;
        }
        private void btnInvadeCancel_Click(object sender, EventArgs e)
        {
            DoRemoveTab(tabPFrags);
            MouseClickDoes = MouseClick.Nothing;
            this.processFragments.SelectedNode = null;            
            this.EnableGroup(DisabledGroups.SimulationStarted);
        }
        private void AddColorizerToMenu(FriendlyType colorizer)
        {
            bool newColorizerFound = true;
            for (int i = 0; i < mnuViewTypes.DropDownItems.Count; i++)
            {
                // Colorizers are matched by their ToString text. A known one is only reselected,
                // never added twice.
                if ((mnuViewTypes.DropDownItems[i].Tag != null) && (mnuViewTypes.DropDownItems[i].Tag.ToString() == colorizer.ToString()))
                {
                    if (!((ToolStripMenuItem)mnuViewTypes.DropDownItems[i]).Checked)
                    {
                        mnuViewTypes.DropDownItems[i].PerformClick();
                    }
                    newColorizerFound = false;
                    break;
                }
            }
            if (newColorizerFound)
            {
                ToolStripMenuItem newMenuItem = new ToolStripMenuItem(colorizer.ToString(), null, this.mnuViewTypes_Click);
                newMenuItem.CheckOnClick = true;
                newMenuItem.CheckState = CheckState.Unchecked;
                newMenuItem.Tag = colorizer;

                // Sensor colorizers go just below the sensor separator. Program colorizers go just
                // above it, which is the end of the program group.
                if (colorizer.IsSensor)
                {
                    mnuViewTypes.DropDownItems.Insert(mnuViewTypes.DropDownItems.IndexOf(mnuSenzorSeparator) + 1, newMenuItem);
                }
                else
                {
                    mnuViewTypes.DropDownItems.Insert(mnuViewTypes.DropDownItems.IndexOf(mnuSenzorSeparator), newMenuItem);
                }

                // Clicking the new item runs mnuViewTypes_Click, which makes it the only checked
                // entry and the active colorizer.
                newMenuItem.PerformClick();
            }
        }
        private void btnDisplayOptions_Click(object sender, EventArgs e)
        {
            // Tag acts as a two-step state. 0 shows the option page for the chosen fragment, and 1
            // injects it into the selected node.
            switch (System.Convert.ToInt32(btnDisplayOptions.Tag))
            {
                default: break;
                case 0:
                    {
                        //Display options for selected process fragment
                        while (tabPFragSelect.TabPages.Count > 0)
                        {
                            tabPFragSelect.TabPages.RemoveAt(0);
                        }
                        this.tabPFragSelect.TabPages.Add(this.tabPFragOptions);
                        btnDisplayOptions.Text = "Ubaci program";
                        btnDisplayOptions.Tag = 1;
                        this.btnDisplayOptions.Enabled = false;

                        FriendlyType tmpFT = (FriendlyType)this.processFragments.SelectedNode.Tag;
                        PropertyInfo[] pi = tmpFT.InnerType.GetProperties();
                        bool brFoundFriendlyProperties = false;
                        foreach (PropertyInfo pin in pi)
                        {
                            object[] opOut = pin.GetCustomAttributes(typeof(System.ComponentModel.BrowsableAttribute), false);
                            if (opOut.Length > 0)
                            {
                                brFoundFriendlyProperties = true;
                            }
                        }

                        // A fresh fragment instance is created for the property grid. Case 1
                        // injects this very instance, so edits made in the grid are carried into
                        // the node.
                        this.stateVectorProperties.SelectedObject = Activator.CreateInstance(tmpFT, false);
                        if (brFoundFriendlyProperties)
                        {
                            stateVectorProperties.Visible = true;
                        }
                        else
                        {
                            stateVectorProperties.Visible = false;
                        }
                    }
                    break;
                case 1: //Invade selected PC
                    {
                        simulator.InvadeComputer((int)(txtInvadeThisPC.Tag), (ProcessFragmentBase)this.stateVectorProperties.SelectedObject);
                        DoRemoveTab(tabPFrags);
                        EnableGroup(DisabledGroups.SimulationStarted);
                        this.panDisplay.Cursor = Cursors.Default;
                        this.internalForceDraw = true;
                        this.AddColorizerToMenu((FriendlyType)this.processFragments.SelectedNode.Tag);
                    }
                    break;
            }
        }
        private void mnuShowCurrentScreen_Click(object sender, EventArgs e)
        {
            this.mnuDoShowScreen.Checked = true;
        }
        private void mnuDeleteRegion_Click(object sender, EventArgs e)
        {
            btnMassKillExecute.Enabled = false;
            if (this.mnuDeleteRegion.Checked)
            {                
                MouseClickDoes = MouseClick.TransparentRegion;
                this.panDisplay.Cursor = Cursors.Cross;
                DoAddTab(this.tabMassKill);
            }
            else
            {
                MouseClickDoes = MouseClick.Nothing;
                this.panDisplay.Cursor = Cursors.Default;
                DoRemoveTab(this.tabMassKill);
            }
            EnableGroup(DisabledGroups.SimulationStarted);
        }
        private void processFragments_AfterSelect(object sender, TreeViewEventArgs e)
        {
            FriendlyType tmpFT = (FriendlyType)this.processFragments.SelectedNode.Tag;
            if (tmpFT != null)
            {
                txtFragDescription.Text = this.processFragments.SelectedNode.ToolTipText;
            }
            else
            {
                this.txtFragDescription.Text = "";
            }
            btnDisplayOptions.Enabled = false;
            if (this.processFragments.SelectedNode != null)
            {                
                // Only level-1 nodes are fragments. Level 0 groups them by assembly.
                btnDisplayOptions.Enabled = this.processFragments.SelectedNode.Level == 1;
            }
        }
        private void btnMassKillExecute_Click(object sender, EventArgs e)
        {
            //u klasu simulator proslijedi zatvoreni poligon
            if (System.Convert.ToDouble(this.numDisableRandomPercentage.Value) > 0)
            {
                simulator.RemoveRandomComputers(System.Convert.ToDouble(this.numDisableRandomPercentage.Value));
            }
            else
            {
                //
                //Bug 505 - Dodati opciju za vračanje prijašnih stanja PCova
                //
                if (prvoBrisanje == true)
                {
                    prvoBrisanje = false;
                    List<bool> poslijeBrisanja = new List<bool>();
                    for (int i = 0; i < simulator.CustomComputerList.Count; i++)
                    {
                        poslijeBrisanja.Add(simulator.CustomComputerList[i].IsAlive);
                    }
                    listaStanja.Add(new UndoDeleteList(poslijeBrisanja));
                }

                // Only polygon removals are recorded for undo. The percentage branch above calls
                // RemoveRandomComputers and leaves listaStanja unchanged.
                simulator.RemoveComputersInPolygon(display.GetTransparentPoints());
                //
                //Bug 505 - Dodati opciju za vračanje prijašnih stanja PCova
                //
                List<bool> izbrisani = new List<bool>();
                for (int i = 0; i < simulator.CustomComputerList.Count; i++)
                {
                    izbrisani.Add(simulator.CustomComputerList[i].IsAlive);
                }
                listaStanja.Add(new UndoDeleteList(izbrisani));
                if (this.display != null)
                {
                    // Passing Point.Empty with false is used here to reset the drawn region once
                    // the removal is done.
                    this.display.AddTransparentPoint(Point.Empty, false);
                }
                
            }
            this.btnMassKillCancel.PerformClick();
        }
        private void btnMassKillCancel_Click(object sender, EventArgs e)
        {
            MouseClickDoes = MouseClick.Nothing;
            this.mnuDeleteRegion.Checked = false;            
            DoRemoveTab(this.tabMassKill);

            if (this.display != null)
            {
                this.display.AddTransparentPoint(Point.Empty, false);
            }
            this.EnableGroup(DisabledGroups.SimulationStarted);
        }
        private void btmSelectPortal_Click(object sender, EventArgs e)
        {
            this.panDisplay.Cursor = Cursors.NoMove2D;
            MouseClickDoes = MouseClick.InfectSelect;
        }
        private void txtInvadeThisPC_TextChanged(object sender, EventArgs e)
        {
            btnDisplayOptions.Enabled = txtInvadeThisPC.Text != "";
        }
        private void mnuViewTypes_Click(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)sender).Tag == null)
            {
                return;
            }
            for (int i = 0; i < mnuViewTypes.DropDownItems.Count; i++)
            {
                ((ToolStripMenuItem)mnuViewTypes.DropDownItems[i]).Checked = false;
            }
            ((ToolStripMenuItem)sender).Checked = true;
            // Only FriendlyType tags change the colorizer. The separators have no tag and return
            // early above.
            if (((ToolStripMenuItem)sender).Tag.GetType() == typeof(FriendlyType))
            {
                this.internalColorizer = ((FriendlyType)((ToolStripMenuItem)sender).Tag).DefaultColorizer;
            }
        }
        private void mnuShowInfo_Click(object sender, EventArgs e)
        {
            if (this.infoThreadSynchro != null)
            {
                this.infoThreadSynchro.DoCallDelegate = this.mnuShowInfo.Checked;
            }
        }
        private void panDisplay_Resize(object sender, EventArgs e)
        {
            if (this.display == null)
            {
                return;
            }
            this.display.RefreshDisplaySize();
            CalculateScrollbars();            
        }
        private void btnSetAviFile_Click(object sender, EventArgs e)
        {
            if (this.dialogSaveAvi.ShowDialog() == DialogResult.OK)
            {
                this.txtAVIOut.Text = this.dialogSaveAvi.FileName;
            }
        }
        private void aVIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.mnuAviExport.DropDownItems.Count; i++)
            {
                if (this.mnuAviExport.DropDownItems[i].GetType() == typeof(ToolStripMenuItem))
                {
                    ((ToolStripMenuItem)(this.mnuAviExport.DropDownItems[i])).Checked = false;
                }
            }
            ((ToolStripMenuItem)sender).Checked = true;

            this.mnuAviExport.Tag = ((ToolStripMenuItem)sender).Tag;
        }
        private void txtWirelesRadius_ValueChanged(object sender, EventArgs e)
        {
            if (this.propertyEngineSettings.SelectedObject == null)
            {
                return;
            }
            ((PaintableSimulator.Engine.EngineSettings)this.propertyEngineSettings.SelectedObject).MaximumComputerCount = System.Convert.ToUInt32(this.txtbrojPC.Value);
            ((PaintableSimulator.Engine.EngineSettings)this.propertyEngineSettings.SelectedObject).WirelessRadius = System.Convert.ToUInt32(this.txtWirelessRadius.Value);
            this.propertyEngineSettings.Refresh();
        }
        private void propertyEngineSettings_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            this.txtbrojPC.Value = ((PaintableSimulator.Engine.EngineSettings)this.propertyEngineSettings.SelectedObject).MaximumComputerCount;
            this.txtWirelessRadius.Value = ((PaintableSimulator.Engine.EngineSettings)this.propertyEngineSettings.SelectedObject).WirelessRadius;
        }
        private void zoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)sender).Tag == null)
            {
                return;
            }
            foreach (ToolStripMenuItem tsmi in this.zoomToolStripMenuItem.DropDownItems)
            {
                if (tsmi == ((ToolStripMenuItem)sender))
                {
                    tsmi.Checked = true;
                }
                else
                {
                    tsmi.Checked = false;
                }
            }
            if (this.display == null)
            {
                return;
            }
            this.CalculateScrollbars();
        }
        #endregion
        private void mnuNewDefaultSimulation_Click(object sender, EventArgs e)
        {
            // Passing null senders makes the new-simulation setup skip its options tab before
            // starting with defaults.
            this.mnuNewSimulation_Click(null, EventArgs.Empty);
            this.btnDoStartSimulation_Click(null, EventArgs.Empty);
        }
        private void mnuInsertSenzor_Click(object sender, EventArgs e)
        {
            this.twSenzors.Nodes.Clear();
            this.lwSenzersToAdd.Items.Clear();
            this.btnInsertSensors.Enabled = false;
            this.SensorTypes.Clear();
            this.SensorLocations.Clear();
            //Randomly insert sensors
            this.numRandomSenzorsCount.Minimum = 0;
            this.numRandomSenzorsCount.Maximum = 0;
            //~Randomly insert sensors
            if (simulator != null)
            {
                List<FriendlyType> allSensors = simulator.Plugins.ValidSensors;
                for (int i = 0; i < allSensors.Count; i++)
                {
                    ISensor tmp = (ISensor)Activator.CreateInstance(allSensors[i]);
                    TreeNode tn = this.twSenzors.Nodes.Add(allSensors[i].UserDefinedName);
                    tn.Tag = tmp;
                    for (int j = 0; j < tmp.DataFeeders.Length; j++)
                    {
                        tn.Nodes.Add(tmp.DataFeeders[j].Name);
                    }
                }
                //Randomly insert sensors
                this.numRandomSenzorsCount.Maximum = (this.simulator.SimulatorStatus.Environment.WallSize.Width * this.simulator.SimulatorStatus.Environment.WallSize.Height) - this.simulator.SimulatorStatus.ComputerCount;
                //~~Randomly insert sensors
            }
            DoAddTab(this.tabSenzor);
            this.EnableGroup(DisabledGroups.SimulationStarted);
        }
        private void btnCancelInsertSenzor_Click(object sender, EventArgs e)
        {
            DoRemoveTab(this.tabSenzor);
            this.EnableGroup(DisabledGroups.SimulationStarted);
            panDisplay.Cursor = Cursors.Default;
            MouseClickDoes = MouseClick.Nothing;
        }
        private void twSenzors_AfterSelect(object sender, TreeViewEventArgs e)
        {
            panDisplay.Cursor = Cursors.Default;
            MouseClickDoes = MouseClick.Nothing;
            this.btnInsertSensors.Enabled = false;
            if (twSenzors.SelectedNode == null)
            {
                return;
            }
            
            if (twSenzors.SelectedNode.Level == 0)
            {
                panDisplay.Cursor = Cursors.NoMove2D;
                MouseClickDoes = MouseClick.SenzorAdd;

                // In manual mode the insert button stays off until a spot is clicked. This line
                // applies the random-count rule.
                this.btnInsertSensors.Enabled = this.numRandomSenzorsCount.Value > 0;
            }
        }
        private void btnInsertSensors_Click(object sender, EventArgs e)
        {
            if (simulator == null)
            {
                return;
            }

            //Bug 526 - random dodavanje senzora
            if (this.tabSensorInsertType.SelectedTab == this.tabRandomInsertSensors)
            {
                Random r = new Random();
                
                this.SensorTypes.Clear();
                this.SensorLocations.Clear();
                // Random mode throws away any manually queued points and uses only the type
                // selected in the tree. Each draw is retried until it hits a point with no node.
                for (int i = 0; i < this.numRandomSenzorsCount.Value; i++)
                {
                    //Find some empty space...
                    this.SensorTypes.Add(twSenzors.SelectedNode.Tag.GetType());
                    // Random.Next excludes its upper bound, so coordinates stay at least
                    // SpaceBetweenPaintableComputers short of the far wall edges.
                    Point rndSensor = new Point(r.Next(this.simulator.SimulatorStatus.Environment.WallSize.Width - (int)this.simulator.SimulationSettings.SpaceBetweenPaintableComputers),
                                                r.Next(this.simulator.SimulatorStatus.Environment.WallSize.Height - (int)this.simulator.SimulationSettings.SpaceBetweenPaintableComputers));
                    while (this.simulator.GetComputerInfoFromPoint(rndSensor) != null)
                    {
                        rndSensor = new Point(r.Next(this.simulator.SimulatorStatus.Environment.WallSize.Width - (int)this.simulator.SimulationSettings.SpaceBetweenPaintableComputers),
                                              r.Next(this.simulator.SimulatorStatus.Environment.WallSize.Height - (int)this.simulator.SimulationSettings.SpaceBetweenPaintableComputers));
                    }
                    this.SensorLocations.Add(rndSensor);
                }
            }

            //Add sensor...
            simulator.InsertSensors(this.SensorLocations, this.SensorTypes);
            for (int j = 0; j < SensorTypes.Count; j++)
            {
                // The stored sensor Type is cast to FriendlyType, so colorizer registration
                // depends on that conversion.
                this.AddColorizerToMenu((FriendlyType)SensorTypes[j]);
            }
            btnCancelInsertSenzor.PerformClick();
        }

        private void hSplit_SplitterMoved(object sender, SplitterEventArgs e)
        {
            
        }

        private void tabPage1_Click(object sender, EventArgs e)
        {

        }

        private void tabOutput_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void mnuScreenShot_Click(object sender, EventArgs e)
        {
            if (this.display == null)
            {
                return;
            }
            string strPath = Application.ExecutablePath;
            // Screenshots go to a ScreenShots folder next to the executable. The tick count in the
            // name keeps each file unique. Failures are silently ignored.
            strPath = Path.Combine(Path.GetDirectoryName(strPath), "ScreenShots") + Path.DirectorySeparatorChar;
            try
            {
                System.IO.Directory.CreateDirectory(strPath);

                Bitmap bmp = this.display.ReturnBitmap();
                bmp.Save(strPath + "Screen " + DateTime.Now.Ticks.ToString() + ".bmp");
            }
            catch
            {
            }
        }

        private void tabOpcije_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void tabMassKill_Click(object sender, EventArgs e)
        {

        }

        private void numDisableRandomPercentage_ValueChanged(object sender, EventArgs e)
        {
            btnMassKillExecute.Enabled = System.Convert.ToDouble(numDisableRandomPercentage.Value) > 0;
        }
        private void menuMain_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void frmGUI_Load(object sender, EventArgs e)
        {

        }

        private void tabSensorInsertType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tabSensorInsertType.SelectedTab != this.tabRandomInsertSensors)
            {
                this.btnInsertSensors.Enabled = this.lwSenzersToAdd.Items.Count > 0;
                return;
            }
            if (this.twSenzors.SelectedNode == null)
            {
                this.btnInsertSensors.Enabled = false;
                return;
            }
            this.btnInsertSensors.Enabled = this.numRandomSenzorsCount.Value > 0 && this.twSenzors.SelectedNode.Level == 0;
        }

        private void mnuBoldSensorsAndPortals_Click(object sender, EventArgs e)
        {
            if (this.display == null)
            {
                return;
            }
            this.display.BoldSensorsAndPortals = this.mnuBoldSensorsAndPortals.Checked;
        }
        private void numRandomSenzorsCount_ValueChanged(object sender, EventArgs e)
        {
            if (this.twSenzors.SelectedNode == null)
            {
                this.btnInsertSensors.Enabled = false;
                return;
            }
            this.btnInsertSensors.Enabled = this.numRandomSenzorsCount.Value > 0 && this.twSenzors.SelectedNode.Level == 0;
        }
        /*Bug 505 - Dodati opciju za vračanje prijašnih stanja PCova */
        private void vratiStanjePrijeBrisanjaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.simulator != null)
            {
                // The simulator is stopped while the undo tab is open, so restoring alive flags
                // does not race with running ticks. The Close button restarts it with Run.
                this.simulator.Stop();
            }
            DoAddTab(tabUndoMassKill);
            UcitajListBoxStanjaPosljeBrisanja();
            this.EnableGroup(DisabledGroups.SimulationStarted);
        }

        /**
         * Computer selection removal undo functions
         **/
        private void UcitajListBoxStanjaPosljeBrisanja()
        {
            // With no snapshots recorded the list box keeps whatever it showed before, which is
            // empty on first use.
            if (listaStanja.Count == 0)
            {
                return;
            }
            listBoxStanjaPosljeBrisanja.Items.Clear();
            listBoxStanjaPosljeBrisanja.Items.Add("Pocetno stanje");
            for (int i = 1; i < listaStanja.Count; i++)
            {
                listBoxStanjaPosljeBrisanja.Items.Add(i.ToString() + ". " + listaStanja[i].vrijemePromjene.ToString());
            }
        }

        private void buttonPobrisiStanje_Click(object sender, EventArgs e)
        {
            // Index 0, the initial state, cannot be deleted, so the restore baseline always stays
            // in the list.
            if (listBoxStanjaPosljeBrisanja.SelectedIndex < 1 || listBoxStanjaPosljeBrisanja.SelectedIndex > listaStanja.Count - 1)
            {
                return;
            }

            int brojOznacenogStanja = listBoxStanjaPosljeBrisanja.SelectedIndex;

            listaStanja.RemoveAt(listBoxStanjaPosljeBrisanja.SelectedIndex);
            
            UcitajListBoxStanjaPosljeBrisanja();

            // After the list is rebuilt, the selection stays on the same position, or moves to the
            // last item when the deleted entry was last. Setting SelectedIndex raises
            // SelectedIndexChanged and applies that state.
            if (brojOznacenogStanja > listBoxStanjaPosljeBrisanja.Items.Count - 1)
            {
                listBoxStanjaPosljeBrisanja.SelectedIndex = listBoxStanjaPosljeBrisanja.Items.Count - 1;
            }
            else
            {
                listBoxStanjaPosljeBrisanja.SelectedIndex = brojOznacenogStanja;
            }
        }

        private void buttonVracanjeStanjaZatvori_Click(object sender, EventArgs e)
        {
            DoRemoveTab(tabUndoMassKill);
            if (this.simulator != null)
            {
                this.simulator.Run();
                this.EnableGroup(DisabledGroups.SimulationStarted);
            }
        }

        private void listBoxStanjaPosljeBrisanja_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxStanjaPosljeBrisanja.SelectedIndex < 0 || listBoxStanjaPosljeBrisanja.SelectedIndex > listaStanja.Count - 1)
            {
                return;
            }

            // Snapshots are applied by index, so entry i is assumed to describe
            // CustomComputerList[i]. If the list grew after the snapshot, nodes past the
            // snapshot's length keep their current IsAlive value.
            List<bool> tmpStanje = listaStanja[listBoxStanjaPosljeBrisanja.SelectedIndex].listaDosadasnjihStanja;

            for (int i = 0; i < tmpStanje.Count; i++)
            {
                simulator.CustomComputerList[i].IsAlive = tmpStanje[i];
            }
            // Neighbour sets depend on which nodes are alive, so they are recalculated after every
            // restore.
            simulator.CalculateNeighbours(simulator.info.Environment.WallSize);
        }
    }
    #endregion

}
