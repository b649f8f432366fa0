/*
 * Lists the process fragments the simulator offers, lets the user configure one in a property
 * grid, and loads it into a computer picked on the display. ScanProcesFragments groups fragment
 * types by assembly in the tree, and selecting a node builds an instance for
 * processFragmentProperties. loadProcessFragment_Click enters a picking mode: its move handler
 * highlights the computer under the cursor, and its click handler ends the mode and calls
 * InvadeComputer with the configured instance. highlightedComputer is shared with the drawing code
 * through DrawHighlightedComputer, and InitializeProcessFragments must run before picking mode is
 * used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting;
using System.Windows.Forms;
using PaintableSimulator.Engine;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;
using PaintableSimulator.SmartClient.Resources;

namespace PaintableSimulator.SmartClient
{
    public partial class SimulatorClient : Form
    {
        /// <summary>
        /// Created by InitializeProcessFragments, attached in loadProcessFragment_Click and
        /// detached again by loadProcessFragment_MouseClick.
        /// </summary>
        private MouseEventHandler processFragmentLoadMouseClickHandler;
        private MouseEventHandler processFragmentLoadMouseMoveHandler;

        /// <summary>
        /// The computer under the cursor during picking mode, or null. Both the Paint handler and
        /// the render loop draw it through DrawHighlightedComputer.
        /// </summary>
        private SimpleComputerInfo highlightedComputer;

        /// <summary>
        /// Rebuilds the tree with one root per assembly, keyed by the assembly's full name and
        /// labelled with its short name, and one child per fragment whose Tag holds the
        /// FriendlyType. Remoting and socket failures go to
        /// Program.HandleIrrecoverableRemotingException. Other failures are logged. Either kind of
        /// failure leaves the tree empty.
        /// </summary>
        private void ScanProcesFragments(TreeView tw)
        {
            tw.Nodes.Clear();

            List<FriendlyType> fragments = null;

            try
            {
                fragments = Program.simulator.Plugins.ValidProcessFragments;
            }
            catch (RemotingException ex)
            {
                Program.HandleIrrecoverableRemotingException(ex);
                return;
            }
            catch (SocketException ex)
            {
                Program.HandleIrrecoverableRemotingException(ex);
                return;
            }
            catch (Exception ex)
            {
                if (Program.log.IsErrorEnabled)
                {
                    Program.log.ErrorFormat(UserMessages.ErrorIn, "SimulatorClientScanProcesFragments(TreeView)", ex);
                }
                return;
            }

            if (fragments == null)
            {
                return;
            }

            for (int i = 0; i < fragments.Count; i++)
            {
                Assembly fragmentAssembly = fragments[i].InnerType.Assembly;
                string assemblyName = fragmentAssembly.GetName().Name;

                TreeNode assemblyNode = null;
                // Fragments from the same assembly share one root because the key is the full
                // name. Two assemblies with the same short name but different full names get
                // separate roots with the same label.
                if (tw.Nodes.ContainsKey(fragmentAssembly.FullName))
                {
                    assemblyNode = tw.Nodes[fragmentAssembly.FullName];
                }
                else
                {
                    assemblyNode = tw.Nodes.Add(fragmentAssembly.FullName, assemblyName);
                }

                // Fragment nodes have no key. Their Tag is what processFragmentTree_AfterSelect
                // and the load handlers test, while assembly nodes keep a null Tag.
                TreeNode fragmentNode = new TreeNode(fragments[i].UserDefinedName);
                fragmentNode.Tag = fragments[i];
                fragmentNode.ToolTipText = fragments[i].UserDefinedDescription;
                assemblyNode.Nodes.Add(fragmentNode);
            }

            tw.ExpandAll();
        }

        public void InitializeProcessFragments()
        {
            processFragmentLoadMouseClickHandler = new MouseEventHandler(loadProcessFragment_MouseClick);
            processFragmentLoadMouseMoveHandler = new MouseEventHandler(loadProcessFragment_MouseMove);
        }

        /// <summary>
        /// Selecting a fragment node shows the initialization group with a new instance of the
        /// fragment type. Selecting an assembly node, whose Tag is null, hides the group. The grid
        /// can be edited only when the type has a property that carries BrowsableAttribute.
        /// </summary>
        private void processFragmentTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (processFragmentTree.SelectedNode.Tag != null)
            {
                FriendlyType fragmentType = (FriendlyType)processFragmentTree.SelectedNode.Tag;

                processFragmentInitialization.Enabled = true;
                processFragmentInitialization.Visible = true;

                bool hasBrowsableProperties = false;
                // Only whether the attribute is present is tested, not its value, with inherit set
                // to false, on the public properties GetProperties returns.
                foreach (PropertyInfo property in fragmentType.InnerType.GetProperties())
                {
                    if (property.GetCustomAttributes(typeof(BrowsableAttribute), false).Length != 0)
                    {
                        hasBrowsableProperties = true;
                    }
                }

                try
                {
                    // The cast gives the Type that Activator.CreateInstance builds with its
                    // parameterless constructor. The resulting object is what
                    // loadProcessFragment_MouseClick later hands to InvadeComputer.
                    processFragmentProperties.SelectedObject = Activator.CreateInstance((Type)fragmentType);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                    // Nothing is left to load when the fragment cannot be created.
                    processFragmentProperties.SelectedObject = null;
                    loadProcessFragment.Enabled = false;
                    return;
                }

                if (hasBrowsableProperties)
                {
                    processFragmentProperties.Enabled = true;
                }
                else
                {
                    processFragmentProperties.Enabled = false;
                }

                loadProcessFragment.Enabled = true;
                return;
            }

            processFragmentInitialization.Enabled = false;
            loadProcessFragment.Enabled = false;
            processFragmentInitialization.Visible = false;
        }

        /// <summary>
        /// Checks that the simulator has data and that a fragment node is selected. It then locks
        /// the grid and the button and enters picking mode with a cross cursor.
        /// </summary>
        private void loadProcessFragment_Click(object sender, EventArgs e)
        {
            if (!IsSimulatorDataAvailable())
            {
                MessageBox.Show(UserMessages.SimulatorNotStartedOrUnavailable);
                return;
            }

            if (processFragmentTree.SelectedNode.Tag == null)
            {
                MessageBox.Show(UserMessages.NoPfragChosen);
                return;
            }

            processFragmentProperties.Enabled = false;
            loadProcessFragment.Enabled = false;

            simulatorDisplay.MouseClick += processFragmentLoadMouseClickHandler;
            simulatorDisplay.MouseMove += processFragmentLoadMouseMoveHandler;
            simulatorDisplay.Cursor = Cursors.Cross;
        }

        /// <summary>
        /// Unlike debugger_MouseMove, this resets the highlight first, so the highlight disappears
        /// when the cursor leaves every computer. When several computers are near, the last one in
        /// list order wins.
        /// </summary>
        private void loadProcessFragment_MouseMove(object sender, MouseEventArgs e)
        {
            Point mapped = TransformCoordinatePageToWorld(e.Location);

            highlightedComputer = null;
            for (int i = 0; i < completeComputerDataList.Count; i++)
            {
                if (IsPointWithinArea(completeComputerDataList[i].Location, mapped))
                {
                    highlightedComputer = completeComputerDataList[i];
                }
            }

            if (IsSimulatorPaused())
            {
                simulatorDisplay.Invalidate();
            }
        }

        /// <summary>
        /// Draws a yellow disk of radius 7 with a white centre of radius 4 around the highlighted
        /// computer, in world coordinates.
        /// </summary>
        private void DrawHighlightedComputer(Graphics graphics)
        {
            if (highlightedComputer == null)
            {
                return;
            }

            Rectangle outerCircle = CreateCircleAroundPoint(highlightedComputer.Location, 7);
            Rectangle innerCircle = CreateCircleAroundPoint(highlightedComputer.Location, 4);

            graphics.FillEllipse(Brushes.Yellow, outerCircle);
            graphics.FillEllipse(Brushes.White, innerCircle);
        }

        /// <summary>
        /// Any click ends picking mode first. A left click within 4 units of a computer loads the
        /// configured fragment into the first such computer in list order, marks it as a portal,
        /// switches the colorizer unless it is locked, and resets the panel. A right click, or a
        /// left click away from every computer, only clears the highlight and enables the grid and
        /// the button again so the user can retry.
        /// </summary>
        private void loadProcessFragment_MouseClick(object sender, MouseEventArgs e)
        {
            simulatorDisplay.Cursor = Cursors.Default;
            simulatorDisplay.MouseClick -= processFragmentLoadMouseClickHandler;
            simulatorDisplay.MouseMove -= processFragmentLoadMouseMoveHandler;

            if (e.Button == MouseButtons.Left)
            {
                Point mapped = TransformCoordinatePageToWorld(e.Location);

                for (int i = 0; i < completeComputerDataList.Count; i++)
                {
                    int lengthX = mapped.X - completeComputerDataList[i].Location.X;
                    int lengthY = mapped.Y - completeComputerDataList[i].Location.Y;
                    // Truncating to int does not change the outcome: (int)d < 4 holds exactly when
                    // d < 4, the same rule IsPointWithinArea uses. Example: 3.9 becomes 3 and
                    // passes, while 4.2 becomes 4 and fails.
                    int distance = (int)Math.Sqrt(lengthX * lengthX + lengthY * lengthY);

                    if (distance < 4)
                    {
                        // If no fragment is selected at this point, the method returns with the
                        // grid and button still disabled.
                        if (processFragmentTree.SelectedNode.Tag == null)
                        {
                            return;
                        }

                        FriendlyType fragmentType = (FriendlyType)processFragmentTree.SelectedNode.Tag;

                        try
                        {
                            // The loop index i is passed to the simulator, so this depends on
                            // completeComputerDataList being in the simulator's order. IsPortal is
                            // set only when InvadeComputer did not throw, and it makes
                            // DrawVisualisationData draw the portal disk straight away.
                            Program.simulator.InvadeComputer(i, (ProcessFragmentBase)processFragmentProperties.SelectedObject);
                            completeComputerDataList[i].IsPortal = true;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.ToString());
                        }

                        // While lockColorizer is checked, the user's choice of colorizer is kept.
                        if (!lockColorizer.Checked)
                        {
                            homepageColorizers.SelectedItem = fragmentType.DefaultColorizer;
                        }

                        // Clears the selection and hides the panel, so another fragment must be
                        // chosen before the next load.
                        highlightedComputer = null;
                        processFragmentProperties.Enabled = false;
                        processFragmentProperties.SelectedObject = null;
                        loadProcessFragment.Enabled = false;
                        processFragmentInitialization.Visible = false;
                        processFragmentTree.SelectedNode = null;

                        if (IsSimulatorPaused())
                        {
                            simulatorDisplay.Invalidate();
                        }
                        return;
                    }
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                highlightedComputer = null;
            }

            // Reached after a right click and after a left click that hit no computer.
            highlightedComputer = null;
            processFragmentProperties.Enabled = true;
            loadProcessFragment.Enabled = true;
        }
    }
}
