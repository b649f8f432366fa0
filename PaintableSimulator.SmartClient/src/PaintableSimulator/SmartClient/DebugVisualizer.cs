/*
 * Debug window showing one simulated computer's local homepage and its mirrored homepages as two
 * trees. The constructor captures the computer, its homepage and mirror list. RefreshDebugInfo
 * re-reads both, rebuilds the mirror selector and then redraws both trees. Each tree has a node
 * per process-fragment key, a child per post, and grandchildren for the elements of
 * one-dimensional array posts. Closing the form unregisters it from the parent client.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using PaintableSimulator.Engine;
using PaintableSimulator.Engine.PaintableComputers;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;
using System.Net.Sockets;
using System.Runtime.Remoting;

namespace PaintableSimulator.SmartClient
{
    public partial class DebugVisualizer : Form
    {
        /// <summary>
        /// Source read again on each refresh; a null value makes RefreshDebugInfo do nothing.
        /// </summary>
        private PaintableComputerBase debugComputer;

        internal SimpleComputerInfo debugComputerInfo;

        public int ComputerIndex;
        /// <summary>
        /// Replaced with a fresh read on each refresh and indexed by selectedMirrorIndex.
        /// </summary>
        private List<Homepage> mirrors;
        /// <summary>
        /// Written by the selector's change handler and read by RefreshMirroredHomepage; starts at
        /// mirror 0.
        /// </summary>
        private int selectedMirrorIndex;
        /// <summary>
        /// Re-read from the node on every refresh, as mirrors are: under remoting each read is a
        /// copy.
        /// </summary>
        private Homepage localHomepage;
        /// <summary>
        /// Told when this window closes so it can drop its reference.
        /// </summary>
        private SimulatorClient parent;
        /// <summary>
        /// Parameterless, matching RefreshDebugInfo's signature.
        /// </summary>
        public delegate void RefreshDebugInfoHandler();


        /// <summary>
        /// Fields are set before InitializeComponent, and the title suffix is added after it so the
        /// suffix extends the title that call set.
        /// </summary>
        public DebugVisualizer(int computerIndex, SimpleComputerInfo computerInfo, PaintableComputerBase debugComputer, SimulatorClient parent )
        {
            ComputerIndex = computerIndex;
            this.debugComputer = debugComputer;
            debugComputerInfo = computerInfo;
            this.localHomepage = debugComputer.LocalHomepage;
            this.parent = parent;
            this.mirrors = this.debugComputer.MirroredHomepages;
            selectedMirrorIndex = 0;
            InitializeComponent();

            // For a computer with ID 7 the suffix is " - ID:7 - " followed by the location's
            // ToString text.
            string addToTitle = string.Format(" - ID:{0} - {1}", debugComputer.ComputerId, debugComputerInfo.Location.ToString());
            this.Text += addToTitle;
        }


        public void RefreshDebugInfo()
        {
            // A window built without a computer never reads or redraws anything.
            if (debugComputer == null) return;

            mirrors = this.debugComputer.MirroredHomepages;
            localHomepage = this.debugComputer.LocalHomepage;
            // With no mirrors the selector is left as it was, and RefreshMirroredHomepage returns
            // before clearing, so the mirror tree keeps its last contents.
            if (this.mirrors.Count != 0)
            {
                // Mono keeps the selection through Clear and moves it on with each Add, past the
                // end; so it is dropped first, and the chosen mirror is selected again after the
                // refill, so that it stays shown.
                int chosenMirror = selectedMirrorIndex;
                // The index was saved in chosenMirror first because the change handler copies
                // SelectedIndex into selectedMirrorIndex whenever these changes raise
                // SelectedItemChanged.
                mirrorSelector.SelectedIndex = -1;
                mirrorSelector.Items.Clear();
                for (int i = 0; i < this.mirrors.Count; i++)
                {
                    mirrorSelector.Items.Add("Mirror " + i.ToString());
                }
                // The mirror count may have dropped below the old selection, e.g. index 3 with
                // only 2 mirrors left; mirror 0 is then shown, to avoid an out-of-range read.
                mirrorSelector.SelectedIndex = chosenMirror < this.mirrors.Count ? chosenMirror : 0;
            }

            // The mirror tree is drawn after the selection is restored, so it reads the index the
            // handler just stored.
            RefreshLocalHomepage();
            RefreshMirroredHomepage();
        }

        private void RefreshMirroredHomepage()
        {
            // Returns before BeginUpdate and Clear, leaving the tree unchanged.
            if (this.mirrors.Count == 0) return;

            debugMirrorHomepage.BeginUpdate();  //for faster control update
            debugMirrorHomepage.Nodes.Clear();

            Homepage currentMirror = this.mirrors[selectedMirrorIndex];
            try
            {
                // A null mirror leaves the tree cleared and empty.
                if (currentMirror != null)
                {
                    string processFragmentFormat = "ProcessFragment = {0}";
                    string homepagePostFormat = "Post[{0}] = {1}";
                    string arrayItemFormat = "Item[{0}] = {1}";

                    for (int i = 0; i < currentMirror.KeyList.Count; i++)
                    {
                        string fragmentName = "";
                        uint fragmentKey = currentMirror.KeyList[i];
                        // A key known to the plugins is shown by its name; an unknown key is shown
                        // in hex, so 255 appears as "FF".
                        if (Program.simulator.Plugins.ProcessFragmentIdTranslations.ContainsKey(fragmentKey))
                        {
                            fragmentName = Program.simulator.Plugins.ProcessFragmentIdTranslations[fragmentKey];
                        }
                        else
                        {
                            fragmentName = currentMirror.KeyList[i].ToString("X");
                        }
                        TreeNode processFragmentNode = new TreeNode(string.Format(processFragmentFormat, fragmentName));

                        // One child node per post under the fragment key, labelled by position,
                        // e.g. "Post[0] = 42".
                        for (int j = 0; j < currentMirror[currentMirror.KeyList[i]].Count; j++)
                        {
                            string homepagePostHeading;
                            // A null post is labelled with the text "null" rather than calling
                            // ToString on it.
                            if (currentMirror[currentMirror.KeyList[i]][j] != null) homepagePostHeading = string.Format(homepagePostFormat, j, currentMirror[currentMirror.KeyList[i]][j].ToString());
                            else homepagePostHeading = string.Format(homepagePostFormat, j, "null");
                            TreeNode homepagePostNode = new TreeNode(homepagePostHeading);
                            if (currentMirror[currentMirror.KeyList[i]][j] != null)
                            {
                                // Only array posts get child nodes; any other value is shown by
                                // its heading alone.
                                if (currentMirror[currentMirror.KeyList[i]][j] is Array)
                                {
                                    Array arrayPost = (Array)currentMirror[currentMirror.KeyList[i]][j];
                                    // Item labels use one index, so arrays with more than one
                                    // dimension get a placeholder node instead.
                                    if (arrayPost.Rank == 1)
                                    {
                                        for (int k = 0; k < arrayPost.Length; k++)
                                        {
                                            // A null element shows as "null", e.g. "Item[2] =
                                            // null".
                                            string arrayItemHeading = string.Format(arrayItemFormat, k, arrayPost.GetValue(k) ?? "null");
                                            homepagePostNode.Nodes.Add(new TreeNode(arrayItemHeading));
                                        }
                                    }
                                    else
                                    {
                                        homepagePostNode.Nodes.Add(new TreeNode("UNABLE TO DISPLAY"));
                                    }
                                }
                            }
                            processFragmentNode.Nodes.Add(homepagePostNode);
                        }
                        debugMirrorHomepage.Nodes.Add(processFragmentNode);
                    }
                }
            }
            catch (RemotingException remEx)
            {
                // Remoting and socket failures are passed to the program-wide handler and the
                // method returns at once.
                Program.HandleIrrecoverableRemotingException(remEx);
                return;
            }
            catch (SocketException socketEx)
            {
                Program.HandleIrrecoverableRemotingException(socketEx);
                return;
            }
            catch (Exception ex)
            {
                // Other failures are logged. Fragment nodes already added stay in the tree
                // unexpanded, and EndUpdate lets the control repaint.
                if (Program.log.IsErrorEnabled)
                    Program.log.Error("Error:", ex);
                debugMirrorHomepage.EndUpdate();
                return;
            }

            // Expansion happens only after a complete build.
            debugMirrorHomepage.ExpandAll();
            debugMirrorHomepage.EndUpdate();

        }

        /// <summary>
        /// Same layout as RefreshMirroredHomepage but for the local store. Remoting and socket
        /// failures fall through to ExpandAll/EndUpdate; other exceptions are logged and end the
        /// update before returning.
        /// </summary>
        private void RefreshLocalHomepage()
        {
            debugHomepageContents.BeginUpdate();  //for faster control update
            debugHomepageContents.Nodes.Clear();

            try
            {
                // A missing local homepage leaves the tree cleared and empty.
                if (this.localHomepage != null)
                {
                    string processFragmentFormat = "ProcessFragment = {0}";
                    string homepagePostFormat = "Post[{0}] = {1}";
                    string arrayItemFormat = "Item[{0}] = {1}";

                    for (int i = 0; i < this.localHomepage.KeyList.Count; i++)
                    {
                        string fragmentName = "";
                        uint fragmentKey = this.localHomepage.KeyList[i];
                        if (Program.simulator.Plugins.ProcessFragmentIdTranslations.ContainsKey(fragmentKey))
                        {
                            fragmentName = Program.simulator.Plugins.ProcessFragmentIdTranslations[fragmentKey];
                        }
                        else
                        {
                            fragmentName = this.localHomepage.KeyList[i].ToString("X");
                        }
                        TreeNode processFragmentNode = new TreeNode(string.Format(processFragmentFormat, fragmentName));

                        for (int j = 0; j < this.localHomepage[this.localHomepage.KeyList[i]].Count; j++)
                        {
                            string homepagePostHeading;
                            if (this.localHomepage[this.localHomepage.KeyList[i]][j] != null) homepagePostHeading = string.Format(homepagePostFormat, j, this.localHomepage[this.localHomepage.KeyList[i]][j].ToString());
                            else homepagePostHeading = string.Format(homepagePostFormat, j, "null");
                            TreeNode homepagePostNode = new TreeNode(homepagePostHeading);
                            if (this.localHomepage[this.localHomepage.KeyList[i]][j] != null)
                            {
                                if (this.localHomepage[this.localHomepage.KeyList[i]][j] is Array)
                                {
                                    Array arrayPost = (Array)this.localHomepage[this.localHomepage.KeyList[i]][j];
                                    if (arrayPost.Rank == 1)
                                    {
                                        for (int k = 0; k < arrayPost.Length; k++)
                                        {
                                            string arrayItemHeading = string.Format(arrayItemFormat, k, arrayPost.GetValue(k) ?? "null");
                                            homepagePostNode.Nodes.Add(new TreeNode(arrayItemHeading));
                                        }
                                    }
                                    else
                                    {
                                        // The string overload creates a node with the same text as
                                        // the TreeNode form used in the mirror tree.
                                        homepagePostNode.Nodes.Add("UNABLE TO DISPLAY");
                                    }
                                }
                            }
                            processFragmentNode.Nodes.Add(homepagePostNode);
                        }
                        debugHomepageContents.Nodes.Add(processFragmentNode);
                    }
                }
            }
            catch (RemotingException remEx)
            {
                Program.HandleIrrecoverableRemotingException(remEx);
            }
            catch (SocketException socketEx)
            {
                Program.HandleIrrecoverableRemotingException(socketEx);
            }
            catch (Exception ex)
            {
                if (Program.log.IsErrorEnabled)
                    Program.log.Error("Error:", ex);
                debugHomepageContents.EndUpdate();
                return;
            }

            debugHomepageContents.ExpandAll();
            debugHomepageContents.EndUpdate();
        }

        private void DebugVisualizer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unregisters from the parent on every close, before the form goes away.
            this.parent.RemoveDebugVisualizer(this);
        }

        private void mirrorSelector_SelectedItemChanged(object sender, EventArgs e)
        {
            // Only records the choice; the mirror tree shows it on the next RefreshDebugInfo call.
            selectedMirrorIndex = mirrorSelector.SelectedIndex;
        }
    }
}
