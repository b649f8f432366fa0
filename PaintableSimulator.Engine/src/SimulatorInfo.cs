/*
 * Serializable status snapshot returned by the simulator: engine code fills the internal counters
 * and state directly, while callers read them through getters. A new instance starts in
 * SimulatorStates.None with empty communication and environment records.
 */
using System;

namespace PaintableSimulator.Engine
{
    [Serializable]
    public class SimulatorInfo
    {
        internal uint computerCount;
        internal uint tickCount;
        internal SimulatorStates simulatorState;
        /// <summary>
        /// Created in the constructor and never replaced, since Communication has no setter.
        /// </summary>
        CommunicationInfo communication;
        EnvironmentInfo environment;

        public uint ComputerCount
        {
            get { return computerCount; }
        }
        public uint TickCount
        {
            get { return tickCount; }
        }
        public SimulatorStates SimulatorState
        {
            get { return simulatorState; }
        }
        public CommunicationInfo Communication
        {
            get { return communication; }
        }
        public EnvironmentInfo Environment
        {
            get { return environment; }
            set { environment = value; }
        }

        public SimulatorInfo()
        {
            communication = new CommunicationInfo();
            environment = new EnvironmentInfo();

            simulatorState = SimulatorStates.None;
        }
    }
}
