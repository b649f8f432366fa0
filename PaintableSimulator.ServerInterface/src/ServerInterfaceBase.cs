using System;
using System.Net;
using PaintableSimulator.Engine;

namespace PaintableSimulator.ServerInterface
{
    /// <summary>
    /// Deriving from MarshalByRefObject makes cross-domain callers use a proxy, not a copy.
    /// </summary>
    public abstract class ServerInterfaceBase : MarshalByRefObject
    {
        protected ServerInterfaceBase()
        {
        }

        /// <summary>
        /// Creates a simulator on the server for the client at the given address with the given id;
        /// the client drives it by reference.
        /// </summary>
        public abstract RemoteSimulator CreateSimulator(IPAddress clientAddress, string clientId);
    }
}
