using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;

namespace PaintableSimulator.ServerInterface.Server
{
    /// <summary>
    /// The simulation server of the SmartClient's /remote mode: publishes one SimulatorServer as
    /// "PaintableSimulatorServer" on the TCP port given as the first argument (8989 by default)
    /// and serves until the process is stopped.
    /// </summary>
    static class Program
    {
        public const string ApplicationName = "PaintableSimulatorServer";

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8989;
            ChannelServices.RegisterChannel(new TcpChannel(port), false);
            RemotingServices.Marshal(new SimulatorServer(), ApplicationName);
            Console.WriteLine("Paintable simulation server on port {0}, stop it with Ctrl+C.", port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
