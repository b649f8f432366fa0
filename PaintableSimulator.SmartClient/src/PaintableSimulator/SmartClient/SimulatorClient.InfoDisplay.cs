/*
 * Fills the status strip with the simulation iteration count and speed, the pending packets and
 * lost percentage, and the machine's CPU and memory use. RefreshSimulationInfo runs on every tick
 * of userInterfaceRefreshTimer. It keeps the previous iteration count and a stopwatch between
 * calls to work out the speed, so InitializeInfoDisplay must start the stopwatch before the first
 * tick.
 */
using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Windows.Forms;
using PaintableSimulator.Engine;
using PaintableSimulator.SmartClient.Resources;

namespace PaintableSimulator.SmartClient
{
    public partial class SimulatorClient : Form
    {
        /// <summary>
        /// Iteration count seen at the previous successful read. It starts at 0, so the first speed
        /// figure divides every iteration so far by the time since InitializeInfoDisplay.
        /// </summary>
        private uint lastTickCount;
        private Stopwatch lastTickStopwatch;

        /// <summary>
        /// SimulatorClient_Load calls this before it enables the refresh timer.
        /// </summary>
        public void InitializeInfoDisplay()
        {
            lastTickStopwatch = Stopwatch.StartNew();
        }

        private void RefreshSimulationInfo()
        {
            try
            {
                if (Program.simulator != null)
                {
                    SimulatorInfo info = null;

                    try
                    {
                        info = Program.simulator.SimulatorStatus;
                    }
                    catch (RemotingException ex)
                    {
                        Program.HandleIrrecoverableRemotingException(ex);
                    }
                    catch (SocketException ex)
                    {
                        Program.HandleIrrecoverableRemotingException(ex);
                    }
                    catch (Exception ex)
                    {
                        if (Program.log.IsErrorEnabled)
                        {
                            Program.log.Error(UserMessages.SimulatorInfoReadError, ex);
                        }
                    }

                    // After a failure that was only logged, info stays null and the iteration and
                    // packet labels keep their old text.
                    if (info != null)
                    {
                        // The stopwatch is reset only after a successful read, so the next speed
                        // figure covers every failed read in between.
                        lastTickStopwatch.Stop();

                        // Adding one tick keeps the divisor above zero. Example: 500 iterations in
                        // 0.5 s give 1000 ips.
                        double elapsedSeconds = (double)(lastTickStopwatch.ElapsedTicks + 1) / (double)Stopwatch.Frequency;
                        double tickDifference = (double)info.TickCount - lastTickCount;
                        long ticksPerSecond = (long)(tickDifference / elapsedSeconds);

                        lastTickCount = info.TickCount;
                        lastTickStopwatch.Reset();
                        lastTickStopwatch.Start();

                        // Adding 0.1 avoids dividing by zero before any packet is sent, where 0
                        // lost gives 0%. Example: 5 lost out of 100 gives about 4.995, which is
                        // shown as 5.00%.
                        double lostPercentage = info.Communication.LostPacketCount / (info.Communication.TotalPacketCount + 0.1) * 100;

                        simulationClockInfo.Text = string.Format("Iteration (speed): {0} ({1} ips)", info.TickCount, ticksPerSecond);
                        simulationPacketsInfo.Text = string.Format("Packets (lost%): {0} ({1:0.00}%)", info.Communication.PendingPacketCount, lostPercentage);
                    }
                }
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
            catch { }

            // The performance counters are read even when there is no simulator or its read
            // failed. A remoting or socket failure returns before this point.
            simulationProcessorInfo.Text = string.Format("CPU Usage: {0}", processorUsageCounter.NextValue().ToString("0.0"));
            simulationMemoryInfo.Text = string.Format("Memory Usage: {0}", memoryUsageCounter.NextValue().ToString("0.00"));
        }
    }
}
