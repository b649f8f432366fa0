using System.Net;
using PaintableSimulator.Engine;

namespace PaintableSimulator.ServerInterface.Server
{
    /// <summary>
    /// The server's side of the contract: each client that starts a new simulation gets a
    /// simulator of its own here, which loads the plug-ins from Plugins/ beside the server's engine.
    /// </summary>
    public class SimulatorServer : ServerInterfaceBase
    {
        public override RemoteSimulator CreateSimulator(IPAddress clientAddress, string clientId)
        {
            return new RemoteSimulator();
        }

        /// <summary>
        /// The published instance lives as long as the server runs.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
