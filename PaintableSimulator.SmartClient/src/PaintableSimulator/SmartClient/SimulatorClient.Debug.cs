/*
 * Lets the user pick computers on the simulator display and opens a DebugVisualizer window for
 * each one, then marks every debugged computer and its neighbours whenever a frame is drawn.
 * Picking is a mode. selectComputerToDebug_Click attaches mouse handlers to simulatorDisplay,
 * debugger_MouseMove tracks the computer under the cursor in temoraryDebugComputer, and
 * debugger_MouseClick detaches the handlers and adds a visualizer under debugSyncRoot.
 * DrawDebugData is called both by the Paint handler and by the background render loop, and it
 * reads completeComputerDataList, which the rest of the form also writes. InitializeDebugger must
 * run before the mode is first enabled, because the handler fields it fills are the ones attached
 * and detached.
 */
using System;
using System.Collections.Generic;
using PaintableSimulator.Engine;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;
using System.Xml.Serialization;
using PaintableSimulator.SmartClient.Logging;
using PaintableSimulator.ServerInterface;
using PaintableSimulator.Engine.PaintableComputers;
using System.Resources;

namespace PaintableSimulator.SmartClient
{
    public partial class SimulatorClient : Form
    {
        /// <summary>
        /// Created once by InitializeDebugger. EnableDebugSelector and DisableDebugSelector attach
        /// and detach these same instances.
        /// </summary>
        private MouseEventHandler debugDisplayMouseMove;
        private MouseEventHandler debugDisplayMouseClick;

        /// <summary>
        /// Each entry debugs one computer, which is marked where its location is found in
        /// completeComputerDataList.
        /// </summary>
        List<DebugVisualizer> debugVisualisers = new List<DebugVisualizer>();
        /// <summary>
        /// The computer currently under the cursor while picking. debugger_MouseMove sets it and
        /// DrawDebugData draws it. It is cleared after every click on the display and by
        /// DisableDebugger.
        /// </summary>
        SimpleComputerInfo temoraryDebugComputer = null;

        /// <summary>
        /// Time of the last full fetch of completeComputerDataList. Under remoting,
        /// simulationWorker_DoWork fetches the list again once 10 seconds have passed since this
        /// time.
        /// </summary>
        private DateTime completeDataRefreshTimer = DateTime.Now;

        private void InitializeDebugger()
        {
            debugDisplayMouseMove = new MouseEventHandler(debugger_MouseMove);
            debugDisplayMouseClick = new MouseEventHandler(debugger_MouseClick);
        }

        /// <summary>
        /// Closes every open visualizer, clears the hovered computer and leaves picking mode. The
        /// eraser tools call it, and so does PerformHousekeeping before a new simulator is created.
        /// </summary>
        private void DisableDebugger()
        {
            temoraryDebugComputer = null;

            // close all debug visualizers
            for (int i = debugVisualisers.Count - 1; i >= 0; i--)
            {
                // Walks the list backwards so the indices still to be visited stay valid if Close
                // leads to RemoveDebugVisualizer taking this entry out.
                debugVisualisers[i].Close();
            }

            // A failure while detaching the handlers is swallowed, so callers always go on with
            // their own work.
            try
            {
                DisableDebugSelector();
            }
            catch { }

            
        }

        /// <summary>
        /// Puts the display into picking mode with a cross cursor and the move and click handlers.
        /// It is called only after IsSimulatorDataAvailable has returned true.
        /// </summary>
        private void EnableDebugSelector()
        {
            simulatorDisplay.Cursor = Cursors.Cross;
            simulatorDisplay.MouseMove += debugDisplayMouseMove;
            simulatorDisplay.MouseClick += debugDisplayMouseClick;
        }

        /// <summary>
        /// Undoes EnableDebugSelector. Removing a handler that is not attached has no effect, so
        /// this can be called in any state.
        /// </summary>
        private void DisableDebugSelector()
        {
            simulatorDisplay.Cursor = Cursors.Default;
            simulatorDisplay.MouseMove -= debugDisplayMouseMove;
            simulatorDisplay.MouseClick -= debugDisplayMouseClick;
        }

        /// <summary>
        /// For each visualizer, and then for the hovered computer, draws a translucent yellow disk
        /// with the wireless radius around the computer, a yellow outline, a small yellow centre
        /// dot and translucent red dots on its neighbours. Locations are world coordinates. Both
        /// callers draw this layer after DrawVisualisationData, which sets the pan and zoom
        /// transform on the same Graphics.
        /// </summary>
        private void DrawDebugData(Graphics graphics)
        {
            for (int i = 0; i < debugVisualisers.Count; i++)
            {
                // Removals shift the indices, so the debugged computer is found by its location; a
                // computer that has gone is not marked.
                SimpleComputerInfo sci = completeComputerDataList.Find(info => info.Location == debugVisualisers[i].debugComputerInfo.Location);
                if (sci == null)
                {
                    continue;
                }

                // The radius is read from the simulator again for each visualizer. It is in world
                // units, so the disk grows and shrinks with the zoom just as the computers do.
                uint radius = Program.simulator.SimulationSettings.WirelessRadius;

                using (SolidBrush brush = new SolidBrush(Color.FromArgb(100, Color.Yellow)))
                {
                    graphics.FillEllipse(brush, CreateCircleAroundPoint(sci.Location, radius));
                }

                graphics.DrawEllipse(Pens.Yellow, CreateCircleAroundPoint(sci.Location, radius));

                Rectangle rect = this.CreateCircleAroundPoint(sci.Location, 3);
                graphics.FillEllipse(Brushes.Yellow, rect);

                for (int j = 0; j < sci.NeighboursIndices.Count; j++)
                {
                    // Neighbour indices point into the same completeComputerDataList that the
                    // computer was found in.
                    SimpleComputerInfo neighbour = completeComputerDataList[sci.NeighboursIndices[j]];
                    Rectangle nrect = CreateCircleAroundPoint(neighbour.Location, 3);

                    Color c = Color.FromArgb(100, Color.Red);
                    Brush b = new SolidBrush(c);
                    graphics.FillEllipse(b, nrect);
                    b.Dispose();
                }
            }

            // The hovered computer is drawn in the same way, except that its centre dot has radius
            // 2 instead of 3.
            if (temoraryDebugComputer != null)
            {
                uint radius = Program.simulator.SimulationSettings.WirelessRadius;

                using (SolidBrush brush = new SolidBrush(Color.FromArgb(100, Color.Yellow)))
                {
                    graphics.FillEllipse(brush, CreateCircleAroundPoint(temoraryDebugComputer.Location, radius));
                }

                graphics.DrawEllipse(Pens.Yellow, CreateCircleAroundPoint(temoraryDebugComputer.Location, radius));

                Rectangle rect = this.CreateCircleAroundPoint(temoraryDebugComputer.Location, 2);
                graphics.FillEllipse(Brushes.Yellow, rect);

                for (int j = 0; j < temoraryDebugComputer.NeighboursIndices.Count; j++)
                {
                    // The hovered info was taken from completeComputerDataList in
                    // debugger_MouseMove, so its neighbour indices refer to that same list.
                    SimpleComputerInfo neighbour = completeComputerDataList[temoraryDebugComputer.NeighboursIndices[j]];
                    Rectangle nrect = CreateCircleAroundPoint(neighbour.Location, 3);

                    Color c = Color.FromArgb(100, Color.Red);
                    Brush b = new SolidBrush(c);
                    graphics.FillEllipse(b, nrect);
                    b.Dispose();
                }
                
            }
        }

        /// <summary>
        /// Returns true when selected lies strictly less than 4 world units from center. Example:
        /// center (10,10) and selected (13,12) give sqrt(9+4) ≈ 3.6, so true. Selected (13,13)
        /// gives ≈ 4.24, so false.
        /// </summary>
        private bool IsPointWithinArea(Point center, Point selected)
        {
            int lenghtX = center.X - selected.X;
            int lenghtY = center.Y - selected.Y;

            double distance = Math.Sqrt(lenghtX * lenghtX + lenghtY * lenghtY);

            return distance < 4;
        }

        /// <summary>
        /// Maps the cursor to world coordinates and keeps the last computer, in list order, that
        /// lies within 4 units. When no computer is near, the previous value is kept, so the
        /// highlight stays on the last computer touched.
        /// </summary>
        private void debugger_MouseMove(object sender, MouseEventArgs e)
        {
            Point mapped = TransformCoordinatePageToWorld(e.Location);

            for (int i = 0; i < completeComputerDataList.Count; i++)
            {
                if (IsPointWithinArea(completeComputerDataList[i].Location, mapped))
                {
                    temoraryDebugComputer = completeComputerDataList[i];
                }
            }

            if(IsSimulatorPaused())
            {
                simulatorDisplay.Invalidate();
            }
        }

        /// <summary>
        /// A left click while a computer is hovered ends picking mode and opens a visualizer for
        /// that computer. Any other click leaves the mouse handlers attached. In every case the
        /// select controls are enabled again and the hovered computer is cleared.
        /// </summary>
        private void debugger_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && temoraryDebugComputer != null)
            {
                DisableDebugSelector();
                int temporaryComputerIndex;

                // The index is looked up and the visualizer is added under debugSyncRoot, the lock
                // the render loop holds while it walks debugVisualisers, so the list does not
                // change during that walk.
                lock (debugSyncRoot)
                {
                    // FindIndex matches by location and returns -1 when no entry has that
                    // location. The same index is passed both to the visualizer and to
                    // GetComputer.
                    temporaryComputerIndex = completeComputerDataList.FindIndex(info => info.Location == temoraryDebugComputer.Location);
                    debugVisualisers.Add(
                        new DebugVisualizer(temporaryComputerIndex, temoraryDebugComputer, Program.simulator.GetComputer(temporaryComputerIndex), this));
                    // The visualizer just added is the last entry, so Count - 1 addresses it.
                    debugVisualisers[debugVisualisers.Count - 1].Show();
                    debugVisualisers[debugVisualisers.Count - 1].RefreshDebugInfo();
                }

                stopDebugger.Enabled = true;
                stopDebuggerToolStripMenuItem.Enabled = true;
            }
            selectComputerToDebug.Enabled = true;
            selectComputerToolStripMenuItem.Enabled = true;

            stopDebugger.Enabled = true;
            stopDebuggerToolStripMenuItem.Enabled = true;

            if (IsSimulatorPaused())
            {
                simulatorDisplay.Invalidate();
            }
            temoraryDebugComputer = null;
        }

        /// <summary>
        /// Called by a visualizer to remove itself. When the last one is gone, the stop controls
        /// are disabled. The removal runs under debugSyncRoot because the render loop reads the
        /// list under that lock.
        /// </summary>
        internal void RemoveDebugVisualizer(DebugVisualizer dv)
        {
            lock (debugSyncRoot)
            {
                debugVisualisers.Remove(dv);
                if (debugVisualisers.Count == 0)
                {
                    this.stopDebugger.Enabled = false;
                    this.stopDebuggerToolStripMenuItem.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Enters picking mode only when the simulator has data. The select controls are disabled
        /// in either case, and only debugger_MouseClick or the next initialization enables them
        /// again.
        /// </summary>
        private void selectComputerToDebug_Click(object sender, EventArgs e)
        {
            if (IsSimulatorDataAvailable())
            {
                EnableDebugSelector();
            }
            selectComputerToDebug.Enabled = false;
            selectComputerToolStripMenuItem.Enabled = false;
            
        }

        private void stopDebugger_Click(object sender, EventArgs e)
        {
            DisableDebugger();
        }
    }
}
