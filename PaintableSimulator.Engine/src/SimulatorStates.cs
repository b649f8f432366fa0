/*
 * Names the simulator's states: None, Created, Initialized, ReadyToRun, Running and Stopped.
 */
using PaintableSimulator.Engine.PaintableComputers;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;

namespace PaintableSimulator.Engine
{
    public enum SimulatorStates
    {
        None,
        Created,
        Initialized,
        ReadyToRun,
        Running,
        Stopped
    }
}
